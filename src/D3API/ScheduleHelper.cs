/*
 * Helpers for schedule blocks and block file paths: normalising the block type, extracting user
 * attributes, splitting a block file path into its schedule root and date, and comparing paths
 * without regard to case.
 */
using Solrovan;
using Solrovan.AirSchedule;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DJinUtils.D3API
{
    public static class ScheduleBlockHelper
    {
        public static int GetBlockType(this IScheduleBlock schedule_block)
        {
            // Types above 16 collapse to 0, so 17 gives 0 while 16 stays 16.
            return schedule_block.Type > 16 ? 0 : schedule_block.Type;
        }

        public static Dictionary<string, string> GetUserAttributes(this IScheduleBlock schedule_block)
        {
            var result = new Dictionary<string, string>();
            if (schedule_block?.Values == null)
            {
                return result;
            }

            foreach (var value in schedule_block.Values.OfType<IValue>())
            {
                // A repeated name keeps the last value, and a null value becomes a null string.
                result[value.Name] = value.Value?.ToString();
            }

            return result;
        }
    }

    public static class ScheduleHelper
    {
        public static bool TryParseBlockFileName(string blk_file_name,
                                                 out string schedule_folder_path,
                                                 out DateTime schedule_date)
        {
            schedule_folder_path = null;
            schedule_date = DateTime.MinValue;

            try
            {
                if(blk_file_name == null) 
                {
                    return false;
                }

                var index = blk_file_name.LastIndexOf('\\');
                if (index == -1)
                {
                    return false;
                }

                schedule_folder_path = blk_file_name.Substring(0, index);

                var folder_index = schedule_folder_path.LastIndexOf('\\');
                if (folder_index == -1)
                {
                    return false;
                }

                var schedule_date_as_string = schedule_folder_path.Substring(folder_index + 1, index - folder_index -1);
                // DateTime.Parse uses the current culture. A parse failure lands in the catch and
                // leaves schedule_folder_path set to the folder that still includes the date
                // segment.
                schedule_date = DateTime.Parse(schedule_date_as_string);
                schedule_folder_path = schedule_folder_path.Substring(0, folder_index);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool CompareBlkFileName(string path1,
                                              string path2)
        {
            // The comparison is culture-aware and ignores case; two nulls compare equal.
            return string.Equals(path1, path2, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
