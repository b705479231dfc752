/*
 * Carries one barcode read to event handlers: the constructor stores the data and barcode type,
 * and Data and BarcodeType return them unchanged.
 */
using System;

namespace VeldeRo.Models
{
    public class StatusEventArgs : EventArgs
    {
        private string barcodeData;
        private string barcodeType;

        public StatusEventArgs(string dataIn, string barcodeTypeIn)
        {
            barcodeData = dataIn;
            barcodeType = barcodeTypeIn;
        }

        public string Data
        {
            get { return barcodeData; }
        }

        public string BarcodeType
        {
            get { return barcodeType; }
        }
    }


}
