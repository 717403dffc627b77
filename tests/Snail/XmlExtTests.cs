using System;
using System.Xml;
using Snail;
using Xunit;

namespace Program.Tests.Snail
{
    public class XmlExtTests
    {
        [Fact]
        public void FindByDottedPaths()
        {
            var xml = new XmlDocument();
            xml.LoadXml("<hotel name='海景'><floors><floor no='8' rooms='20'/><floor no='9' rooms='18'/></floors></hotel>");
            // The last segment names an attribute of the hotel element.
            Assert.Equal("海景", Universal.XmlExt.Find<string>(xml, "hotel.name"));
            // Several floor elements match; the first one is used, giving 20, not 18.
            Assert.Equal(20, Universal.XmlExt.Find<int>(xml, "hotel.floors.floor.rooms"));
            Assert.Equal(2, Universal.XmlExt.Find<XmlNodeList>(xml, "hotel.floors.floor").Count);
            // Picks the floor whose no is 9 and returns its rooms attribute.
            Assert.Equal("18", Universal.XmlExt.Find(xml, "hotel.floors.floor.no", 9, "rooms"));
            Assert.Equal("8", Universal.XmlExt.Find(xml, "hotel.floors.floor").Attributes["no"].Value);
            Assert.Equal(5, Universal.XmlExt.Find(xml, "hotel.stars", 5));
            // Without a default, a missing path throws and the message names the missing segment.
            Assert.Contains("stars", Assert.ThrowsAny<Exception>(() => Universal.XmlExt.Find<string>(xml, "hotel.stars")).Message);
        }
    }
}
