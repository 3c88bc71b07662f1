/*
 * A user control that hosts one product-editing control, chosen by product type, and passes its
 * properties and binding calls through to it. LoadControl must run first. It creates the inner
 * control, gives it the stream and product list, and adds it to this control's children.
 * ReturnProduct, ReturnExtendedProperties and BindValues all read or write through
 * _currentControl. Before any LoadControl call that field is null, so using them throws a
 * NullReferenceException.
 */
namespace FenvoLin
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class BaseUserControlHandler : UserControl
    {
        /// <summary>
        /// Holds the control created by the latest LoadControl call; it stays null until that
        /// method has run.
        /// </summary>
        public BaseUserControl _currentControl;
        public Product ReturnProduct
        {
            get
            {
                return _currentControl.ReturnProduct;
            }
            set
            {
                _currentControl.ReturnProduct = value;
            }
        }
        public List<NamedProperty> ReturnExtendedProperties
        {
            get
            {
                return _currentControl.ReturnExtendedProperties;
            }
            set
            {
                _currentControl.ReturnExtendedProperties = value;
            }
        }

        /// <summary>
        /// The reverted flag is set on the inner control before its BindValues runs, so the binding
        /// works with the new flag value.
        /// </summary>
        public void BindValues(bool IsReverted = false)
        {
            _currentControl.IsReverted = IsReverted;
            _currentControl.BindValues();
        }

        /// <summary>
        /// Each call creates a fresh inner control and adds it to Controls, without removing a
        /// control added by an earlier call.
        /// </summary>
        public void LoadControl(List<Product> _products, ProductType _productType, int _stream)
        {
            switch (_productType)
            {
                case ProductType.PanoUstu:
                    _currentControl = new ucPanoUstu();
                    break;
                case ProductType.PanoUstuYatay:
                    _currentControl = new ucPanoUstuYatay();
                    break;
                case ProductType.PanoUstuDikey:
                    _currentControl = new ucPanoUstuDikey();
                    break;
                case ProductType.BeslemeElemani:
                    _currentControl = new ucBeslemeElemani();
                    break;
                // DuzboyP and DuzboyB share one control type.
                case ProductType.DuzboyP:
                case ProductType.DuzboyB:
                    _currentControl = new ucDuzboy();
                    break;
                case ProductType.YatayDonus:
                    _currentControl = new ucYatayDonus();
                    break;
                case ProductType.DikeyDonus:
                    _currentControl = new ucDikeyDonus();
                    break;
                case ProductType.YatayZOfset:
                    _currentControl = new ucYatayZOfset();
                    break;
                case ProductType.DikeyZOfset:
                    _currentControl = new ucDikeyZOfset();
                    break;
                case ProductType.YatayTEleman:
                    _currentControl = new ucYatayTEleman();
                    break;
                case ProductType.DikeyTEleman:
                    _currentControl = new ucDikeyTEleman();
                    break;
                case ProductType.Reduksiyon:
                    _currentControl = new ucReduksiyon();
                    break;
                case ProductType.YatayDilatasyon:
                    _currentControl = new ucYatayDilatasyon();
                    break;
                case ProductType.DikeyDilatasyon:
                    _currentControl = new ucDikeyDilatasyon();
                    break;
                case ProductType.SonlandirmaElemani:
                    _currentControl = new ucSonlandirmaElemani();
                    break;
                case ProductType.CikisKutusu:
                    _currentControl = new ucCikisKutusu();
                    break;
                // An unlisted type, such as plain Duzboy, leaves _currentControl as it was; on a
                // first call it is still null when the lines below use it.
                default:
                    break;
            }

            // The new control gets its stream and product list before it joins this control's
            // children.
            _currentControl.Stream = _stream;
            _currentControl.Products = _products;
            this.Controls.Add(_currentControl);
        }
    }
}
