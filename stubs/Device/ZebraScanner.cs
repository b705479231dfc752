// Stand-in for the Android device: its Zebra barcode scanner. A presented barcode of an enabled
// symbology is read and handed to the app with its data and type name.
using System;
using System.Collections.Generic;
using VeldeRo.Interfaces;
using VeldeRo.Models;

namespace DeviceHost
{
    public class ZebraScanner : IScanner
    {
        private readonly UiThread _ui;
        private readonly HashSet<string> _disabled = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public event EventHandler<StatusEventArgs> OnScanDataCollected;
        public event EventHandler<string> OnStatusChanged;
        public event EventHandler<ZebraEnumeratorEventArgs> OnScannerFound;

        public ZebraScanner(UiThread ui)
        {
            _ui = ui;
        }

        public bool IsEnabled { get; private set; } = true;
        public bool IsScanning { get; private set; }

        public void Read() => Status("Waiting for trigger");
        public void Enable() { IsEnabled = true; Status("Enabled"); }
        public void Disable() { IsEnabled = false; Status("Disabled"); }

        public void SetConfig(IScannerConfig a_config)
        {
            if (a_config is ZebraScannerConfig config)
            {
                Set("AZTEC", config.IsAztec);
                Set("UPCE0", config.IsUPCE0);
                Set("UPCE1", config.IsUPCE1);
            }
        }

        public void EnumerateScanners() => OnScannerFound?.Invoke(this, new ZebraEnumeratorEventArgs("Zebra scanner"));
        public void StartScan() { IsScanning = true; Status("Scanning"); }
        public void StopScan() { IsScanning = false; Status("Idle"); }
        public void ToggleScan() { if (IsScanning) StopScan(); else StartScan(); }

        /// <summary>
        /// A barcode in front of the scanner as its trigger is pulled. Returns whether it was read.
        /// </summary>
        public bool Present(string type, string data)
        {
            IsScanning = false;
            if (!IsEnabled || _disabled.Contains(type))
                return false;
            _ui.Enqueue(() => OnScanDataCollected?.Invoke(this, new StatusEventArgs(data, type.ToUpperInvariant())));
            return true;
        }

        private void Set(string type, bool enabled)
        {
            if (enabled) _disabled.Remove(type); else _disabled.Add(type);
        }

        private void Status(string message) => OnStatusChanged?.Invoke(this, message);
    }
}
