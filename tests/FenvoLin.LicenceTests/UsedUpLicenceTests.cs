/*
 * Runs the BusbarDrawing command on a trial whose use count is already at its limit, and checks
 * that only the registration dialog appears and no Main window opens.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FenvoLin.Forms;
using Xunit;

namespace FenvoLin.Tests
{
    public class UsedUpLicenceTests
    {
        [Fact]
        public void BusbarDrawingOnAUsedUpLicenceShowsTheRegistrationFormAndStops()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "fenvolin-usedup-" + Guid.NewGuid().ToString("N")));
            LicensingManager.CheckLicence();
            // The first check creates the licence file, so overwriting it with 29|30 then makes
            // the command refuse.
            LicensingManager.WriteLicenceData("29|30");

            Ui.Do(() => new BusbarDrawingAddIn().BusbarDrawing_Method());
            Assert.Equal(Util.GetAppResource("regTitle", null) + ": FormRegistration", Ui.Dialogs.Single());
            Assert.Empty(Ui.Get(() => Application.OpenForms.OfType<Main>().ToList()));
        }
    }
}
