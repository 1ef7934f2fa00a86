using System.Collections.Generic;

namespace ValtaNix.AuthServer
{
    /// <summary>
    /// The spare servers a connector can move to when its server does not answer, tried in order:
    /// hasNext steps to the next one, GetIP and GetPORT give the one stepped to.
    /// </summary>
    public class ParallelServer
    {
        private readonly List<KeyValuePair<string, int>> _servers = new List<KeyValuePair<string, int>>();
        private int _current = -1;

        public int ServerListCount
        {
            get { return _servers.Count; }
        }

        public bool hasNext()
        {
            if (_current + 1 >= _servers.Count)
                return false;

            ++_current;
            return true;
        }

        public string GetIP()
        {
            return _servers[_current].Key;
        }

        public int GetPORT()
        {
            return _servers[_current].Value;
        }
    }
}
