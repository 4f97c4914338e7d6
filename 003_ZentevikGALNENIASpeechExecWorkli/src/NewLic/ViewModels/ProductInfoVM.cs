/*
 * Read-only data that LicenseInfoManager.ShowProductInfo hands to WndProductInfo; the values are
 * set once here and never change, so no property-change notice is raised.
 */
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels
{
    /// <summary>The product the licence is for: licensing mode, product key and product type.</summary>
    public partial class ProductInfoVM : ObservableObject
    {
        /// <summary>
        /// Arguments are stored unchecked, so a null key or type stays null.
        /// </summary>
        public ProductInfoVM(SpeechExecLicenseType licensingMode, string productKey, string productType)
        {
            LicensingMode = licensingMode;
            ProductKey = productKey;
            ProductType = productType;
        }

        public SpeechExecLicenseType LicensingMode { get; }

        public string ProductKey { get; }

        public string ProductType { get; }
    }
}
