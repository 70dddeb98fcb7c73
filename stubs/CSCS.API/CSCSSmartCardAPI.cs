// Stand-in for the CSCS smart-card library (a card reader and its online card service): no reader
// is attached, so GetReaderNames gives null and no card is ever read.
using CSCS;

namespace CSCS
{
    public class CSCSOpenData
    {
        public string Name { get; set; }
        public string CSCSNumber { get; set; }
        public string Expiry { get; set; }
        public string CardType { get; set; }
        public string CardColour { get; set; }
        public string SchemeName { get; set; }
        public string ReaderName { get; set; }
        public string Foil { get; set; }
        public bool CardPresent { get; set; }
        public bool CardTerminated { get; set; }
        public bool IsExpired { get; set; }
        public bool SynchronisationSuccess { get; set; }
        public bool ReadSuccess { get; set; }
        public byte[] Image { get; set; }
    }
}

namespace CSCS.API
{
    public class CSCSSmartCardAPI
    {
        /// <summary>
        /// The names of the attached readers; null, as none is attached.
        /// </summary>
        public string[] GetReaderNames()
        {
            return null;
        }

        /// <summary>
        /// Reads the card on the named reader; with no reader, no card is present.
        /// </summary>
        public CSCSOpenData ReadAndSyncCSCSCard(string readerName)
        {
            return new CSCSOpenData { ReaderName = readerName };
        }
    }
}
