using UnityEngine;

namespace lormevex
{
    /// <summary>
    /// Holds a message text together with its numeric error level.
    /// </summary>
    public class ErrMsg
    {
        // How the game reacts to an error: nothing, retry, retry back home, contact customer
        // service, retry after 5 seconds, or update from the web store; the levels are 1 to 6.
        public const int TYPE_NONE = 1;
        public const int TYPE_RETRY = 2;
        public const int TYPE_RETRYBH = 3;
        public const int TYPE_CS = 4;
        public const int TYPE_RETRYAFTER5SEC = 5;
        public const int TYPE_UPDATEWEB = 6;

        public int errlevel;
        public string msg = string.Empty;

        public ErrMsg(string _msg, int level)
        {
            msg = _msg;
            errlevel = level;
        }
    }
}
