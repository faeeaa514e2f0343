/*
 * A StringWriter that reports UTF-8 as its Encoding and formats with the invariant culture by
 * default. Only the reported encoding changes, which matters to consumers that read Encoding, such
 * as XmlWriter writing its declaration.
 */
namespace Cyrodor.UI.Core.API.Utils
{
    using System.IO;
    using System;
    using System.Text;
    using System.Globalization; 

    public class UTF8StringWriter : StringWriter
    {
        public override Encoding Encoding
        {
            get
            {
                return Encoding.UTF8;
            }
        }

        /// <summary>
        /// The invariant culture, rather than the current one, makes numbers format the same on
        /// every machine.
        /// </summary>
        public UTF8StringWriter()
            : this(CultureInfo.InvariantCulture)
        {
        }

        public UTF8StringWriter(IFormatProvider formatProvider)
            : base(formatProvider)
        {
        }

        public UTF8StringWriter(StringBuilder sb)
            : this(sb, CultureInfo.InvariantCulture)
        {
        }

        public UTF8StringWriter(StringBuilder sb, IFormatProvider formatProvider)
            : base(sb, formatProvider)
        {
        }
    }
}
