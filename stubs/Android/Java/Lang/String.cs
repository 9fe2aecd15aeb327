// Stand-in for Java.Lang.String and the ICharSequence it implements.
using System.Collections;
using System.Collections.Generic;

namespace Java.Lang
{
    public interface ICharSequence : IEnumerable<char>
    {
        int Length();
    }

    public sealed class String : Object, ICharSequence
    {
        private readonly string _value;

        public String(string value) => _value = value ?? string.Empty;

        public int Length() => _value.Length;

        public IEnumerator<char> GetEnumerator() => _value.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => _value;
    }

    public class StringBuilder : Object
    {
        private readonly System.Text.StringBuilder _builder = new System.Text.StringBuilder();

        public StringBuilder Append(string value)
        {
            // A null string appends nothing here; Java's StringBuilder appends the text null.
            _builder.Append(value);
            return this;
        }

        public override string ToString() => _builder.ToString();
    }
}
