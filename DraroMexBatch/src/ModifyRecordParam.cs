/*
 * Holds settings for changing records: a fill record, flags naming fields, and a Confirm switch.
 */
using System;
using Silmoon.Utility;

namespace DraroMex.Batch
{
    public class ModifyRecordParam
    {
        public bool FillModify = false;
        public bool mSubname = false;
        public bool mType = false;
        public bool mISP = false;
        public bool mValue = false;
        public RecordInfo FillModifyRecord = new RecordInfo();

        /// <summary>
        /// Seeds the fill record so that every field starts with a value: enabled, ID 0, default
        /// ISP, MX level 5, TTL 3600, type A, empty subname and value.
        /// </summary>
        public ModifyRecordParam()
        {
            FillModifyRecord.Enable = true;
            FillModifyRecord.ID = 0;
            FillModifyRecord.Isp = ISP.Default;
            FillModifyRecord.MXLevel = 5;
            FillModifyRecord.Subname = "";
            FillModifyRecord.TTL = 3600;
            FillModifyRecord.Type = RecordType.A;
            FillModifyRecord.Value = "";
        }

        public bool Confirm = false;

    }
}
