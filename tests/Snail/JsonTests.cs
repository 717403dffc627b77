using System;
using Snail;
using Snail.Generic;
using Xunit;

namespace Program.Tests.Snail
{
    public class JsonTests
    {
        private static JsonWord Parse(string text)
        {
            var word = new JsonWord();
            // Analyze starts just after the opening brace.
            word.Analyze(text, text.IndexOf('{') + 1);
            return word;
        }

        [Fact]
        public void BuildWriteAndParseBack()
        {
            var word = new JsonWord
            {
                { "房号", "8301" },
                { "Count", 3 },
                { "Price", 12.5m },
                { "Paid", true },
                { "Note", null },
                { "Open", new DateTime(2026, 12, 10, 8, 5, 0) },
                { "Rooms", new JsonList { 1, "二楼", new JsonWord { { "a", false } } } }
            };
            string text = JSON.ToString(word);
            // Dates are written as "yyyy-MM-dd HH:mm:ss" strings and decimals without trailing
            // zeros.
            Assert.Equal("{\"房号\":\"8301\",\"Count\":3,\"Price\":12.5,\"Paid\":true,\"Note\":null,"
                + "\"Open\":\"2026-12-10 08:05:00\",\"Rooms\":[1,\"二楼\",{\"a\":false}]}", text);

            JsonWord back = Parse(text);
            Assert.Equal(text, back.ToString());
            // Numbers come back as int or decimal, matching what was written.
            Assert.Equal(3, back["Count"]);
            Assert.Equal(12.5m, back["Price"]);
            Assert.Equal(true, back["Paid"]);
            Assert.Null(back["Note"]);
            var rooms = (JsonList)back.Get("Rooms");
            Assert.Equal("二楼", rooms[1]);
            Assert.Equal(false, ((JsonWord)rooms.Get(2))["a"]);
        }

        [Fact]
        public void EscapesRoundTrip()
        {
            var word = new JsonWord { { "path", "C:\\" }, { "say", "他说\"好\"\n\t'x'\u0001" } };
            string text = word.ToString();
            Assert.Equal("{\"path\":\"C:\\\\\",\"say\":\"他说\\\"好\\\"\\n\\t'x'\\u0001\"}", text);
            JsonWord back = Parse(text);
            Assert.Equal("C:\\", back["path"]);
            Assert.Equal("他说\"好\"\n\t'x'\u0001", back["say"]);
            Assert.Equal(text, back.ToString());

            // 单引号书写，数组里的反斜杠结尾
            string single = new JsonList { "it's", "a\\" }.ToString('\'');
            Assert.Equal("['it\\'s','a\\\\']", single);
            var list = new JsonList();
            // Parsing starts just after the opening bracket.
            list.Analyze(single, 1);
            Assert.Equal(new object[] { "it's", "a\\" }, list.ToArray());
        }

        [Fact]
        public void EmptyObjectsNumbersAndUnquotedKeys()
        {
            JsonWord word = Parse("{ a : {}, 'b' : [], c: -7, d: 5000000000, e: 1.5e3, f: \"\\u4e2d\" }");
            Assert.Empty((JsonWord)word["a"]);
            Assert.Empty((JsonList)word["b"]);
            Assert.Equal(-7, word["c"]);
            // 5000000000 is too big for int and becomes long. 1.5e3 becomes decimal 1500.
            Assert.Equal(5000000000L, word["d"]);
            Assert.Equal(1500m, word["e"]);
            Assert.Equal("中", word["f"]);
        }

        [Fact]
        public void FunctionValuesKeepTheirCommas()
        {
            // Commas inside a function body must not split the value: two entries, not three.
            JsonWord word = Parse("{ \"f\": function(a, b){ return a + b; }, \"n\": 1 }");
            Assert.Equal(2, word.Count);
            Assert.Equal("function(a, b){ return a + b; }", word["f"]);
            Assert.Equal(1, word["n"]);

            var list = new JsonList();
            list.Analyze("[function(a, b){ return a; }, 2]", 1);
            Assert.Equal(new object[] { "function(a, b){ return a; }", 2 }, list.ToArray());
        }

        [Fact]
        public void MalformedValueIsRefused()
        {
            // A broken literal raises FormatException instead of being read as a string.
            Assert.Throws<FormatException>(() => Parse("{\"a\": tru}"));
        }
    }
}
