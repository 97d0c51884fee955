/*
 * Checks the DJinUtils.D3API extension methods against host objects built in each test. It covers
 * markup timing, media element attributes, media type text, block type, and block file name
 * parsing and comparison. Each test compares the whole result with the expected value.
 */
using DJinUtils.D3API;
using Solrovan;
using Solrovan.AirSchedule;
using System;
using System.Collections.Generic;
using Xunit;

namespace DJinUtils.Tests
{
    public class MarkupHelperTests
    {
        /// <summary>
        /// Sets all four marks on ten seconds of audio at 48000 Hz, so every helper that reads a
        /// mark sees a value other than 0.
        /// </summary>
        private static Markup NewMarkup()
        {
            var markup = new Markup { SmplTotalSize = 480000, SamplingFrequency = 48000 };
            markup.SetMark(Markup.LabelId.ELEMS_START, 1000);
            markup.SetMark(Markup.LabelId.ELEMS_STOP, 2000);
            markup.SetMark(Markup.LabelId.THIS_START, 500);
            markup.SetMark(Markup.LabelId.NEXT_START, 700);
            return markup;
        }

        [Fact]
        public void RuntimeAndSizeAreSecondsRoundedToTwoPlaces()
        {
            var markup = NewMarkup();

            // Both values come from the marks and sizes set in NewMarkup, so changing any of those
            // means changing these expected values.
            Assert.Equal(9.91, markup.GetElemRuntime());
            Assert.Equal(9.94, markup.GetElemSize());
        }

        [Fact]
        public void StartMarksAreRawSamples()
        {
            var markup = NewMarkup();

            // The start marks come back as the stored sample counts, with no conversion to
            // seconds.
            Assert.Equal(500, markup.GetStartThis());
            Assert.Equal(700, markup.GetStartNext());
        }
    }

    public class MediaElemHelperTests
    {
        [Fact]
        public void UserAttributesLastRepeatedNameWinsAndNullStaysNull()
        {
            var media_elem = new MediaElem();
            media_elem.Values.Add(new UserValue("artist", "A"));
            // The second artist replaces the first, and the int 7 becomes the string "7".
            media_elem.Values.Add(new UserValue("artist", 7));
            media_elem.Values.Add(new UserValue("album", null));

            var result = media_elem.GetUserAttributes();

            // A null value stays null in the result rather than turning into an empty string.
            Assert.Equal(new Dictionary<string, string> { ["artist"] = "7", ["album"] = null }, result);
        }

        [Fact]
        public void AttributesSkipUnnamedAndValuelessDefinitionsAndJoinNamedValues()
        {
            var media_elem = new MediaElem();
            // Values are joined with semicolons, and an empty name is left out of the join.
            media_elem.Attributes[new Solrovan.Attribute { Name = "genre" }] = new[] { new AttributeValue { Name = "rock" }, new AttributeValue { Name = "" }, new AttributeValue { Name = "pop" } };
            // An attribute whose only value has no name is still kept, with an empty string.
            media_elem.Attributes[new Solrovan.Attribute { Name = "mood" }] = new[] { new AttributeValue() };
            // An attribute with no name is skipped even when it has values.
            media_elem.Attributes[new Solrovan.Attribute()] = new[] { new AttributeValue { Name = "x" } };
            // An attribute whose value list is null is skipped.
            media_elem.Attributes[new Solrovan.Attribute { Name = "tempo" }] = null;

            var result = media_elem.GetAttributes();

            Assert.Equal(new Dictionary<string, string> { ["genre"] = "rock;pop", ["mood"] = "" }, result);
        }

        [Fact]
        public void NullElementGivesEmptyResults()
        {
            IMediaElem media_elem = null;

            // The helpers are extension methods, so they run on a null reference and give empty
            // results instead of throwing.
            Assert.Empty(media_elem.GetUserAttributes());
            Assert.Empty(media_elem.GetAttributes());
        }

        [Fact]
        public void MediaTypeMapsListedTypesAndUndefinedOtherwise()
        {
            Assert.Equal("Broadcast", MediaType.mtProgramme.MediaTypeToString());
            // 99 matches no listed type, so it takes the fallback text.
            Assert.Equal("Undefined", ((MediaType)99).MediaTypeToString());
        }
    }

    public class ScheduleHelperTests
    {
        [Fact]
        public void BlockTypeAboveSixteenIsZero()
        {
            Assert.Equal(16, new ScheduleBlock { Type = 16 }.GetBlockType());
            // 16 is the largest type kept; anything above it gives 0.
            Assert.Equal(0, new ScheduleBlock { Type = 17 }.GetBlockType());
        }

        [Fact]
        public void BlockUserAttributesAreReadFromValues()
        {
            var block = new ScheduleBlock();
            block.Values.Add(new UserValue("show", "Morning"));

            Assert.Equal(new Dictionary<string, string> { ["show"] = "Morning" }, block.GetUserAttributes());
        }

        [Fact]
        public void BlockFileNameGivesRootFolderAndDate()
        {
            Assert.True(ScheduleHelper.TryParseBlockFileName(@"C:\Sched\2020-01-05\a.blk", out var folder, out var date));
            // The folder returned sits above the date folder, and the date comes from the date
            // folder's name.
            Assert.Equal(@"C:\Sched", folder);
            Assert.Equal(new DateTime(2020, 1, 5), date);
        }

        [Fact]
        public void BlockFileNameWithoutFolderFails()
        {
            Assert.False(ScheduleHelper.TryParseBlockFileName("a.blk", out var folder, out var date));
            // On failure the folder is null and the date is DateTime.MinValue.
            Assert.Null(folder);
            Assert.Equal(DateTime.MinValue, date);
        }

        [Fact]
        public void BlockFileNameWithBadDateFails()
        {
            Assert.False(ScheduleHelper.TryParseBlockFileName(@"C:\Sched\notadate\a.blk", out _, out var date));
            Assert.Equal(DateTime.MinValue, date);
        }

        [Fact]
        public void BlockFileNamesCompareIgnoringCase()
        {
            // Case is ignored across the whole path, extension included.
            Assert.True(ScheduleHelper.CompareBlkFileName(@"C:\Sched\A.BLK", @"c:\sched\a.blk"));
            Assert.False(ScheduleHelper.CompareBlkFileName(@"C:\Sched\a.blk", @"C:\Sched\b.blk"));
        }
    }
}
