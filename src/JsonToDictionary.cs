/*
 * Parses JSON with JavaScriptSerializer and rebuilds the result recursively. Nested objects become
 * Dictionary<string, object>, and arrays made only of objects become List<Dictionary<string,
 * object>>. Every other array and value stays as the serializer gave it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

namespace LinkArtifactSocket
{
    /// <summary>
    /// JSON转字典
    /// </summary>
    public static class JsonToDictionary
    {
        /// <summary>
        /// JSON对象转字典，对象数组转为 List&lt;Dictionary&lt;string, object&gt;&gt;，不是JSON时抛出异常
        /// </summary>
        public static Dictionary<string, object> ToDictionary(string json)
        {
            // A top level that is not an object fails the cast, e.g. "[1]" stays object[] and
            // throws InvalidCastException.
            return (Dictionary<string, object>)ToValue(new JavaScriptSerializer().DeserializeObject(json));
        }

        private static object ToValue(object value)
        {
            Dictionary<string, object> dic = value as Dictionary<string, object>;
            if (dic != null)
            {
                return dic.ToDictionary(item => item.Key, item => ToValue(item.Value));
            }
            IList list = value as IList;
            // An empty array passes All and becomes an empty list.
            if (list != null && list.Cast<object>().All(item => item is Dictionary<string, object>))
            {
                return list.Cast<object>().Select(item => (Dictionary<string, object>)ToValue(item)).ToList();
            }
            return value;
        }
    }
}
