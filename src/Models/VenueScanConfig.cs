/*
 * Holds per-venue scan settings, with minute counts and a flag, as plain properties with no change
 * events.
 */
namespace VeldeRo.Models
{
    public class VenueScanConfig
    {
        #region --- MEMBERS ---
        private int _id;
        private uint _earlyEntryMin;
        private uint _lateEntryMin;
        private bool _override;

        public VenueScanConfig()
        {
            _reset();
        }

        #region --- METHODS ---

        /// <summary>
        /// Every new instance, including the one each Venue creates, starts with Id -1, both uint
        /// minute counts at zero and the flag off.
        /// </summary>
        private void _reset()
        {
            //reset everything
            _id = -1;
            _earlyEntryMin = 0;
            _lateEntryMin = 0;
            _override = false;
        }

        #endregion -- METHODS ---

        public int Id
        {
            get => _id;
            set => _id = value;
        }
        public uint EarlyEntryMin
        {
            get => _earlyEntryMin;
            set => _earlyEntryMin = value;
        }
        public uint LateEntryMin
        {
            get => _lateEntryMin;
            set => _lateEntryMin = value;
        }
        public bool Override
        {
            get => _override;
            set => _override = value;
        }
        #endregion --- PROPERTIES ---

    }
}
