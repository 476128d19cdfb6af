using UnityEngine;

namespace lormevex
{
    /// <summary>
    /// Holds a message text together with its numeric error level.
    /// </summary>
    public class ErrMsg
    {
        public int errlevel;
        public string msg = string.Empty;

        public ErrMsg(string _msg, int level)
        {
            msg = _msg;
            errlevel = level;
        }
    }
}
