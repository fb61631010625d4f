/*
 * Tests for two reply parsers: ReturnData.Analysis must read code and msg wherever msg sits in the
 * object, and JsonToDictionary.ToDictionary must build nested lists of dictionaries and throw on
 * text that is not JSON.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace LinkArtifactSocket.Tests
{
    public class ReplyTests
    {
        [Fact]
        public void Analysis_ReadsCodeAndMsg_WhereverMsgStands()
        {
            ReturnData last = new ReturnData();
            last.Analysis("{\"code\":1,\"msg\":\"ok\"}");
            Assert.Equal(1, last.Code);
            Assert.Equal("ok", last.Msg);

            // Here another key follows msg, so the expected value must exclude everything after
            // msg's closing quote.
            ReturnData middle = new ReturnData();
            middle.Analysis("{\"code\":0,\"msg\":\"bad\",\"data\":1}");
            Assert.Equal(0, middle.Code);
            Assert.Equal("bad", middle.Msg);

            ReturnData beforeText = new ReturnData();
            beforeText.Analysis("{\"code\":0,\"msg\":\"bad\",\"data\":\"x\"}");
            Assert.Equal("bad", beforeText.Msg);

            // With no JSON object in the body, Code is expected to hold -10086 after Analysis.
            ReturnData none = new ReturnData();
            none.Analysis("<html>no json</html>");
            Assert.Equal(-10086, none.Code);
        }

        [Fact]
        public void ToDictionary_TurnsArraysOfObjectsIntoLists()
        {
            Dictionary<string, object> dic = JsonToDictionary.ToDictionary("{\"Code\":1,\"List\":[{\"PassID\":3,\"Sub\":[{\"Url\":\"a\"}]},{\"PassID\":4,\"Sub\":[]}]}");
            // Arrays of objects must come back as List<Dictionary<string, object>>, or this cast
            // throws.
            List<Dictionary<string, object>> list = (List<Dictionary<string, object>>)dic["List"];
            // Assert.Equal compares a boxed value here, so JSON integers must be stored as int,
            // not long or double.
            Assert.Equal(1, dic["Code"]);
            Assert.Equal(4, list[1]["PassID"]);
            Assert.Equal("a", ((List<Dictionary<string, object>>)list[0]["Sub"])[0]["Url"]);
            // An empty JSON array must still give a list, empty rather than null.
            Assert.Empty((List<Dictionary<string, object>>)list[1]["Sub"]);
        }

        [Fact]
        public void ToDictionary_ThrowsOnTextThatIsNotJson()
        {
            Assert.ThrowsAny<Exception>(() => JsonToDictionary.ToDictionary("Error(错误)::timeout"));
        }
    }
}
