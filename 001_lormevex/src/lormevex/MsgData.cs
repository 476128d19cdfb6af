/*
 * Builds a message record from a key and a P_Message: the key's text before the first colon names
 * the sender, looked up through GAME_DATA.getUser unless it reads "SYSTEM", which leaves userData
 * null.
 */
using UnityEngine;

namespace lormevex
{
	public class MsgData
	{
		public string orgMsg = string.Empty;
		public string textMsg = string.Empty;
		public string type = string.Empty;
		
		public GameUser userData;
		
		public string reward = string.Empty;

		public int leftSec = 0;
		
		public MsgData(string key, P_Message msg)
		{
			string uid = key.Split(':')[0];
			if(uid == "SYSTEM")
			{
				this.userData = null;
			}else{
				this.userData = GAME_DATA.getUser(uid);
			}
			
			this.orgMsg = key;
			this.type = msg.type;			
			this.textMsg = msg.text;
			this.reward = msg.reward;
			this.leftSec = msg.leftsec;
		}
	}
}
