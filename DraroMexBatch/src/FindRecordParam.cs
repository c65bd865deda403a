/*
 * Holds a record search filter: a sample record plus flags choosing which of its fields must
 * match.
 */
using Silmoon.Utility;

namespace DraroMex.Batch
{
    public class FindRecordParam
    {
        public RecordInfo FilterInfo = new RecordInfo();
        public bool fSubname = false;
        public bool fType = false;
        public bool fISP = false;
        public bool fValue = false;

        public bool Confirm = false;

    }
}
