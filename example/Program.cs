/*
 * Builds host objects by hand, calls each DJinUtils helper once on them and prints what comes
 * back. It covers markup timing, media element and block attributes, media type text, block file
 * names and the EF connection string. The calls share no state except MdbEngine's static
 * connection string, which has to be set before the connection string helper runs.
 */
using DJinUtils.D3API;
using DJinUtils.Helpers;
using Solrovan;
using Solrovan.AirSchedule;
using Solrovan.Sys;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DJinUtils.Example
{
    // Makes host objects with the stand-ins in stubs/, as the host would hand them in, and calls
    // each helper once.
    public static class Program
    {
        public static void Main()
        {
            // 480000 samples at 48000 Hz is ten seconds of audio. Only two of the four marks are
            // set, so GetMark gives 0 for the other two.
            var markup = new Markup { SmplTotalSize = 480000, SamplingFrequency = 48000 };
            markup.SetMark(Markup.LabelId.ELEMS_START, 48000);
            markup.SetMark(Markup.LabelId.THIS_START, 24000);
            Console.WriteLine($"runtime {markup.GetElemRuntime()} s, size {markup.GetElemSize()} s, start this {markup.GetStartThis()}, start next {markup.GetStartNext()}");

            var media_elem = new MediaElem();
            media_elem.Values.Add(new UserValue("artist", "Someone"));
            // Attribute needs its full name because System, also imported, has its own Attribute
            // class. The dictionary key is this instance, so the values are found only through
            // this same object.
            media_elem.Attributes[new Solrovan.Attribute { Name = "genre" }] = new[] { new AttributeValue { Name = "rock" }, new AttributeValue { Name = "pop" } };
            Console.WriteLine("media user attributes: " + Show(media_elem.GetUserAttributes()));
            Console.WriteLine("media attributes: " + Show(media_elem.GetAttributes()));
            Console.WriteLine("media type: " + MediaType.mtJingle.MediaTypeToString());

            var block = new ScheduleBlock { Type = 3 };
            block.Values.Add(new UserValue("show", "Morning"));
            Console.WriteLine($"block type {block.GetBlockType()}, user attributes: {Show(block.GetUserAttributes())}");

            // The date is read from the folder that holds the file, and the folder returned is the
            // one above it, so this gives C:\Sched and 2020-01-05, as the tests check.
            var parsed = ScheduleHelper.TryParseBlockFileName(@"C:\Sched\2020-01-05\a.blk", out var folder, out var date);
            Console.WriteLine($"block file parsed {parsed}: folder {folder}, date {date:yyyy-MM-dd}");
            Console.WriteLine("same block file: " + ScheduleHelper.CompareBlkFileName(@"C:\Sched\A.blk", @"c:\sched\a.BLK"));

            // TryGetEFConnectionString takes no input and reads this static host setting, so the
            // setting has to come first.
            MdbEngine.SetDbConnectionString(DB_STR_TYPE.DST_ADO, "Server=db1;Database=Air;User ID=sa;Pwd=secret;Trusted_Connection=False");
            var found = DjinConnectionStringHelper.TryGetEFConnectionString(out var connection_string);
            Console.WriteLine($"EF connection string ({found}): {connection_string}");
        }

        private static string Show(Dictionary<string, string> attributes)
        {
            // An empty dictionary gives an empty string, and a null value prints as nothing after
            // its equals sign.
            return string.Join(", ", attributes.Select(x => x.Key + "=" + x.Value));
        }
    }
}
