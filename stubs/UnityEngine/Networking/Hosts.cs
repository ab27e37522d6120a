// Stands in for the machine's hosts file, as the engine's WWW and UnityWebRequest meet it: the host
// (or a test) maps a host name to an address ("127.0.0.1:8090"); a request for
// http(s)://<name>/<path> whose name is in the table goes to http://<address>/<path>. Names not in the
// table are sent as they are.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Hosts
    {
        static readonly Dictionary<string, string> table = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static void Set(string hostName, string address)
        {
            lock (table)
                table[hostName] = address;
        }

        public static void Clear()
        {
            lock (table)
                table.Clear();
        }

        // The url a request for the given one is sent to.
        internal static string Map(string url)
        {
            Uri uri;
            if (url == null || !Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
                return url;
            string address;
            lock (table)
                if (!table.TryGetValue(uri.Host, out address))
                    return url;
            return "http://" + address + uri.PathAndQuery;
        }
    }
}
