using System;

namespace Zentevik.GALNENIA.SpeechExec.Common.Interfaces
{
    /// <summary>
    /// A window that takes the codes read by a barcode scanner.
    /// </summary>
    public partial interface IBarcodeScan
    {
        void NewBarcodeScanned(BarcodeScanArgs args);
    }

    /// <summary>The code a barcode scanner has read.</summary>
    public partial class BarcodeScanArgs : EventArgs
    {
        public BarcodeScanArgs(string scannedBarcode)
        {
            ScannedBarcode = scannedBarcode;
        }

        public string ScannedBarcode { get; }
    }
}
