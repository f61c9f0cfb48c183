/*
 * Round-trips plain objects through XmlSerialization and data-contract objects through
 * DataContractSerialization, both as strings and as files. CoreOrder has public fields, a
 * parameterless constructor and no attributes, which is what XmlSerializer works with. CoreContact
 * marks its members with DataMember to opt into the data-contract serializer. The binary-XML test
 * reuses one temporary file, so the text reader has to reject data that the binary writer
 * produced.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    public class CoreOrder
    {
        public string Number;
        public decimal Fee;
        /// <summary>
        /// Initialised so an object initializer can add items with Forms = { ... }, which needs an
        /// existing list.
        /// </summary>
        public List<string> Forms = new List<string>();
    }

    [DataContract]
    public class CoreContact
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public DateTime Since { get; set; }
    }

    public class CoreSerializationTests
    {
        [Fact]
        public void XmlSerializationRoundTripsThroughTextAndFiles()
        {
            var order = new CoreOrder { Number = "A-17", Fee = 450.5m, Forms = { "1004", "1007" } };
            string xml = XmlSerialization.ToXml(order);
            Assert.Contains("<Number>A-17</Number>", xml);

            CoreOrder back = XmlSerialization.FromXml<CoreOrder>(xml);
            Assert.Equal(450.5m, back.Fee);
            Assert.Equal(new[] { "1004", "1007" }, back.Forms);
            // Serializers are cached per type, so repeated lookups return the same instance.
            Assert.Same(XmlSerialization.GetSerializer(typeof(CoreOrder)), XmlSerialization.GetSerializer(typeof(CoreOrder)));

            string file = Path.GetTempFileName();
            try
            {
                XmlSerialization.ToFile(file, order);
                Assert.Equal("A-17", XmlSerialization.FromFile<CoreOrder>(file).Number);
            }
            finally { File.Delete(file); }
            // A value that cannot be parsed as a decimal surfaces as InvalidOperationException,
            // the exception XmlSerializer wraps its read errors in.
            Assert.Throws<InvalidOperationException>(() => XmlSerialization.FromXml<CoreOrder>("<CoreOrder><Fee>lots</Fee></CoreOrder>"));
        }

        [Fact]
        public void DataContractsRoundTripAsTextAndBinaryXml()
        {
            var contact = new CoreContact { Name = "Pat Lee", Since = new DateTime(2020, 5, 1, 0, 0, 0, DateTimeKind.Utc) };
            string file = Path.GetTempFileName();
            try
            {
                DataContractSerialization.WriteFile(contact, file);
                Assert.Contains("Pat Lee", File.ReadAllText(file));
                // DateTime equality compares ticks only, so only the instant has to survive the
                // round trip.
                Assert.Equal(contact.Since, DataContractSerialization.ReadFile<CoreContact>(file).Since);

                // This overwrites the same path with binary XML, which the text reader below must
                // then reject.
                DataContractSerialization.WriteBinaryFile(contact, file);
                Assert.Equal("Pat Lee", DataContractSerialization.ReadBinaryFile<CoreContact>(file).Name);
                Assert.ThrowsAny<Exception>(() => DataContractSerialization.ReadFile<CoreContact>(file));
            }
            finally { File.Delete(file); }
        }
    }
}
