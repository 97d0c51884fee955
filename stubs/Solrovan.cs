// Stand-in for the broadcast host's plug-in API (namespace Solrovan): markup, media elements and
// their attributes, as the host hands them to plug-ins.
using System.Collections;
using System.Collections.Generic;

namespace Solrovan
{
    public class Markup
    {
        public enum LabelId
        {
            ELEMS_START,
            ELEMS_STOP,
            THIS_START,
            NEXT_START
        }

        private readonly Dictionary<LabelId, long> _marks = new Dictionary<LabelId, long>();

        public long SmplTotalSize { get; set; }

        public int SamplingFrequency { get; set; }

        public long GetMark(LabelId label_id)
        {
            return _marks.TryGetValue(label_id, out var mark) ? mark : 0;
        }

        public void SetMark(LabelId label_id, long mark)
        {
            _marks[label_id] = mark;
        }
    }

    public interface IValue
    {
        string Name { get; }

        object Value { get; }
    }

    public class UserValue : IValue
    {
        public UserValue(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }

    public class Attribute
    {
        public string Name { get; set; }
    }

    public class AttributeValue
    {
        public string Name { get; set; }
    }

    public enum MediaType
    {
        mtAdvertising,
        mtJingle,
        mtMusic,
        mtProgramme,
        mtNews
    }

    public interface IMediaElem
    {
        IList Values { get; }

        IEnumerable<Attribute> GetAttibutes();

        IEnumerable<AttributeValue> GetAttibuteValues(Attribute attribute);
    }

    public class MediaElem : IMediaElem
    {
        public IList Values { get; } = new ArrayList();

        /// <summary>
        /// Each attribute definition with the values the element holds for it; null for none.
        /// </summary>
        public Dictionary<Attribute, IEnumerable<AttributeValue>> Attributes { get; } = new Dictionary<Attribute, IEnumerable<AttributeValue>>();

        public IEnumerable<Attribute> GetAttibutes()
        {
            return Attributes.Keys;
        }

        public IEnumerable<AttributeValue> GetAttibuteValues(Attribute attribute)
        {
            return Attributes.TryGetValue(attribute, out var values) ? values : null;
        }
    }
}
