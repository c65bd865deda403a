/*
 * Narrows an array of records to those matching a FindRecordParam. Each set flag runs one pass
 * that drops records whose field differs from the filter record's, and the passes run one after
 * another. The survivors come back as a new array in their original order.
 */
using System;
using System.Collections.Generic;
using Silmoon.Utility;
using System.Collections;

namespace DraroMex.Batch
{
    public class TaskGetClass
    {
        public RecordInfo[] GetTasksArray(RecordInfo[] records, FindRecordParam find)
        {
            // The records are copied into a list so that removals never change the caller's array.
            ArrayList TaskList = new ArrayList();
            foreach (var item in records)
                TaskList.Add(item);

            // With no flag set, every record passes through unchanged.
            if (find.fSubname)
            {
                int Found = 0;
                // Found advances only on a match, because a removal shifts the next record into
                // the current slot. For example, with subnames [a, b, a] and filter a, the first a
                // is kept, b is removed, and the second a moves into slot 1 and is kept.
                while (TaskList.Count > Found)
                {
                    RecordInfo ri = (RecordInfo)TaskList[Found];
                    if (find.FilterInfo.Subname != ri.Subname)
                        TaskList.Remove(ri);
                    else
                        Found++;
                }
            }

            // Each pass works on what earlier passes left, so the set criteria must all hold at
            // once.
            if (find.fType)
            {
                int Found = 0;
                while (TaskList.Count > Found)
                {
                    RecordInfo ri = (RecordInfo)TaskList[Found];
                    if (find.FilterInfo.Type != ri.Type)
                        TaskList.Remove(ri);
                    else
                        Found++;
                }
            }

            if (find.fISP)
            {
                int Found = 0;
                while (TaskList.Count > Found)
                {
                    RecordInfo ri = (RecordInfo)TaskList[Found];
                    if (find.FilterInfo.Isp != ri.Isp)
                        TaskList.Remove(ri);
                    else
                        Found++;
                }
            }

            if (find.fValue)
            {
                int Found = 0;
                while (TaskList.Count > Found)
                {
                    RecordInfo ri = (RecordInfo)TaskList[Found];
                    if (find.FilterInfo.Value != ri.Value)
                        TaskList.Remove(ri);
                    else
                        Found++;
                }
            }

            return (RecordInfo[])TaskList.ToArray(typeof(RecordInfo));
        }

    }
}
