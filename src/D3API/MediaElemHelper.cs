/*
 * Extension methods that flatten a media element's values and attributes into name-to-string
 * dictionaries and map media types to display labels.
 */
using Solrovan;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DJinUtils.D3API
{
    public static class MediaElemHelper
    {
        public static Dictionary<string, string> GetUserAttributes(this IMediaElem media_elem)
        {
            var result = new Dictionary<string, string>();
            // A null element or a missing value collection yields an empty dictionary rather than
            // null.
            if (media_elem?.Values == null)
            {
                return result;
            }

            foreach (var value in media_elem.Values.OfType<IValue>())
            {
                // A repeated name keeps the last value, and a null value is stored as a null
                // string.
                result[value.Name] = value.Value?.ToString();
            }

            return result;
        }

        public static Dictionary<string, string> GetAttributes(this IMediaElem media_elem)
        {
            var result = new Dictionary<string, string>();
            // Values is checked here too, although only the attribute definitions are read below,
            // so an element without values returns an empty dictionary.
            if (media_elem?.Values == null)
            {
                return result;
            }

            var definitions = media_elem.GetAttibutes();
            foreach (var definition in definitions ?? Enumerable.Empty<Solrovan.Attribute>())
            {
                if (string.IsNullOrEmpty(definition.Name))
                {
                    continue;
                }

                var values = media_elem.GetAttibuteValues(definition);
                if (values == null)
                {
                    continue;
                }

                // The names of the selected values are joined with ';' and empty names are
                // skipped, so values A and B give "A;B" and no values give an empty string.
                var value_as_string = string.Join(";", values.Where(x => !string.IsNullOrEmpty(x.Name)).Select(x => x.Name));
                result[definition.Name] = value_as_string;
            }
            return result;

        }
        public static string MediaTypeToString(this MediaType media_type)
        {
            switch (media_type)
            {
                case MediaType.mtAdvertising:
                    return "Commercial";
                case MediaType.mtJingle:
                    return "Jingles";
                case MediaType.mtMusic:
                    return "Music";
                case MediaType.mtProgramme:
                    return "Broadcast";
                case MediaType.mtNews:
                    return "News";
                // Any other media type maps to "Undefined".
                default:
                    return "Undefined";
            }
        }
    }
}
