/*
 * Declares a scanner contract: events report collected scan data, status text and found scanners,
 * while void methods handle configuration, enabling, enumeration and starting or stopping scans.
 */
using System;
using VeldeRo.Models;

namespace VeldeRo.Interfaces
{
    public interface IScanner
    {
        event EventHandler<StatusEventArgs> OnScanDataCollected;
        event EventHandler<string> OnStatusChanged;
        event EventHandler<ZebraEnumeratorEventArgs> OnScannerFound;
        void Read();
        void Enable();
        void Disable();
        void SetConfig(IScannerConfig a_config);
        void EnumerateScanners();
        void StartScan();
        void StopScan();
        void ToggleScan();
    }
}
