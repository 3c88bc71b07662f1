using System;
using System.Linq;

namespace FenvoLin
{
    /// <summary>
    /// The vertical Z offset is edited as the horizontal one, turning up/down (Y/Yn) instead of
    /// left/right (X/Xn).
    /// </summary>
    public class ucDikeyZOfset : ucYatayZOfset
    {
        /// <summary>
        /// Both handlers run after the base's own, which fill the properties with X/Xn.
        /// </summary>
        public ucDikeyZOfset()
        {
            OnControlChange += new OnControlChangeDelegate(OnControlChanges);
            Load += new EventHandler(ucDikeyZOfset_Load);
        }

        public new void ChangeLanguage()
        {
            base.ChangeLanguage();
            Controls.Find("rd1", true)[0].Text = Util.GetAppResource("up", "");
            Controls.Find("rd2", true)[0].Text = Util.GetAppResource("down", "");
        }

        private void ucDikeyZOfset_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
            OnControlChanges(sender, e);
        }

        private void OnControlChanges(object sender, EventArgs args)
        {
            foreach (NamedProperty direction in ReturnExtendedProperties.Where(c => c.Name == "DIRECTION"))
                direction.Value = LineDirection.X.Equals(direction.Value) ? LineDirection.Y : LineDirection.Yn;
        }
    }
}
