/*
 * Extension methods that derive element timings from a Markup's sample counts by subtracting marks
 * and dividing by the sampling frequency.
 */
using Solrovan;
using System;

namespace DJinUtils.D3API
{
    public static class MarkupHelper
    {
        public static double GetElemRuntime(this Markup markup)
        {
            // Total size minus all four marks, in seconds rounded to two places; for example 96000
            // total samples, 4800 for each ELEMS mark, 0 for THIS and NEXT, at 48000 Hz gives 1.8.
            return Math.Round(((double)markup.SmplTotalSize - markup.GetMark(Markup.LabelId.ELEMS_START) - markup.GetMark(Markup.LabelId.ELEMS_STOP) - markup.GetMark(Markup.LabelId.THIS_START) - markup.GetMark(Markup.LabelId.NEXT_START)) / markup.SamplingFrequency, 2, MidpointRounding.AwayFromZero);
        }

        public static double GetElemSize(this Markup markup)
        {
            return Math.Round(((double)markup.SmplTotalSize - markup.GetMark(Markup.LabelId.ELEMS_START) - markup.GetMark(Markup.LabelId.ELEMS_STOP)) / markup.SamplingFrequency, 2, MidpointRounding.AwayFromZero);
        }

        public static double GetStartThis(this Markup markup)
        {
            return markup.GetMark(Markup.LabelId.THIS_START);
        }

        public static double GetStartNext(this Markup markup)
        {
            return markup.GetMark(Markup.LabelId.NEXT_START);
        }
    }
}
