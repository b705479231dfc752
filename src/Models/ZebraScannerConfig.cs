using VeldeRo.Interfaces;

namespace VeldeRo.Models
{
    /// <summary>
    /// Settings for the Zebra scanner: Aztec and UPC-E0/E1 are switched on or off, the other
    /// symbologies stay as the scanner has them.
    /// </summary>
    public class ZebraScannerConfig : IScannerConfig
    {
        public bool IsAztec { get; set; }
        public bool IsUPCE0 { get; set; }
        public bool IsUPCE1 { get; set; }
    }
}
