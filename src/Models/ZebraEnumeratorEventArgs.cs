/*
 * Event data carrying one string, fixed at construction and exposed read-only through Data.
 */
using System;

namespace VeldeRo.Models
{
    public class ZebraEnumeratorEventArgs : EventArgs
    {
        private string enumeratorData;

        public ZebraEnumeratorEventArgs(string dataIn)
        {
            enumeratorData = dataIn;
        }

        public string Data
        {
            get { return enumeratorData; }
        }
    }
}
