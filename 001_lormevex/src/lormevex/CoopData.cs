/*
 * Keeps co-op game records in static shared state and parses each one from delimited server text.
 * A CoGameData takes its two ids from a colon-separated id, then setData fills its numbers and
 * stamps the local time that both countdowns measure from.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

namespace lormevex
{
	public class CoopData
	{
		public static CoGameData lastCoGameData;

		public static int leftCount = 0;
		public static int reqCount = 0;
		public static List<string> reqIDs = new List<string>();  //reqID만

		public static Dictionary<string, CoGameData> coGameDataList = new Dictionary<string, CoGameData>();

		public static List<CoGameData> getCoopGameList()
		{
			if (coGameDataList.Count <= 0)
				return new List<CoGameData>();

			List<CoGameData> all = coGameDataList.Values.ToList();
			// Comparing d1 to d0 reverses the order, so statuses 2, 0, 1 come back as 2, 1, 0;
			// List.Sort is unstable, so equal statuses keep no set order.
			all.Sort( (d0, d1) => { return d1.status.CompareTo( d0.status ); });
			return all;
		}
	}

public class CoGameData
{
    public string gameID;
    public string reqId;
    public int reqScore;
    public string fr_ID;
    public int fr_Score;
    public int status;
    public int expTime;
    public System.DateTime expTimeDate;
    public int reqTime;
    public System.DateTime reqTimeDate;
    public int goalScore;
    public int rewardMoney;

    public CoGameData(string cogameID)
    {
        gameID = cogameID;
        // The id must hold a colon: "a:b" gives reqId "a" and fr_ID "b", while an id without one
        // makes sp[1] throw IndexOutOfRangeException.
        string[] sp = gameID.Split(':');
        reqId = sp[0];
        fr_ID = sp[1];
    }

    public void setData(string dataStr)
    {
        Dictionary<string, string> datas = new Dictionary<string, string>();
        // Expects "KEY:value" pairs joined by commas; a repeated key makes Add throw, and any of
        // the seven keys read below that is absent throws KeyNotFoundException.
        string[] sp = dataStr.Split(',');
        foreach (string s in sp)
        {
            string[] sp2 = s.Split(':');
            datas.Add(sp2[0], sp2[1]);
        }

        reqScore = int.Parse(datas["SCORE1"]);
        fr_Score = int.Parse(datas["SCORE2"]);
        status = int.Parse(datas["STATUS"]);
        goalScore = int.Parse(datas["GOAL"]);
        rewardMoney = int.Parse(datas["REWARD"]);
        expTime = int.Parse(datas["EXPTIME"]);
        // With EXPTIME 600 and 100 seconds since this stamp, getExpTime returns 500, and it keeps
        // falling below zero after that.
        expTimeDate = System.DateTime.Now;

        reqTime = int.Parse(datas["REQTM"]);
        reqTimeDate = System.DateTime.Now;
    }

    public int getExpTime()
    {
        if (expTime <= 0)
            return 0;

        var dif = System.DateTime.Now - expTimeDate;
        return expTime - (int)dif.TotalSeconds;
    }

    public int getReqTime()
    {
        // Only a negative reqTime maps to 99999; zero falls through and counts down below zero.
        if (reqTime < 0)
            return 99999;

        var dif = System.DateTime.Now - reqTimeDate;
        return reqTime - (int)dif.TotalSeconds;
    }
}

}
