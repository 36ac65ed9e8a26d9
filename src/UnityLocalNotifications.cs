using UnityEngine;
using System;

public class UnityLocalNotifications 
{
	/// <summary>
	/// Lazily created singleton. The private constructor and double-checked lock keep it to one
	/// instance.
	/// </summary>
	private static UnityLocalNotifications instance;
    
    /// <summary>
    /// Initializes a new instance of the
    /// <see cref="UnityLocalNotifications"/> class.
    /// </summary>
    private UnityLocalNotifications()
    {
    }
    private static object olock = new object();
    
    public static UnityLocalNotifications GetInstance()
    {
        if (instance == null)
        {
            lock (olock)
            {
                if (instance == null)
                {
                    instance = new UnityLocalNotifications();
                }
            }
        }
        return instance;
    }

	public void UnSchedule()
	{
		// Clears every notification scheduled through NotificationManager, not only those set
		// here.
		NotificationManager.Instance.UnscheduleAll();
		
		Debug.LogError("Local push canceled.");
	}

    public void Schedule(string strPathOfIcon = "", string strSound = "", string strTitle = "")
    {
        // The previous time is read before it is overwritten with now.
        string strLastTimePlayed = Prefs.getTimeSincePlayed();

		Prefs.setTimeSincePlayed(System.DateTime.Now.ToString());

        DateTime dtLastTimePlayed;

        // An empty or unparsable stored time counts as now. Elapsed is then zero, and only rows
        // with Minutes at or below 0 rotate.
        if (!DateTime.TryParse(strLastTimePlayed, out dtLastTimePlayed))
        {
			dtLastTimePlayed = System.DateTime.Now;
        }

		TimeSpan elapsed = System.DateTime.Now - dtLastTimePlayed;

        SQLFormater o_SQLF = new SQLFormater("LocalPush");

		if(DAL.IsTableExist(o_SQLF))
		{
			//We want to remove the lowest Priority from each message, in order that each message will be assigned to different time hence we are having random messages.
			Debug.LogError("Local push step 1.");

			//A message with Priority of 1 gets the count of messages sharing its Minutes.
			//the rest of the messages will be less by one each time.

			string strSQL = "UPDATE LocalPush SET Priority = CASE WHEN (CAST(LocalPush.Priority as integer) = 1) THEN (select count(*) from LocalPush b where b.Minutes = LocalPush.Minutes) ELSE (LocalPush.Priority - 1) END WHERE (CAST(Minutes as integer) <= " + Math.Floor(elapsed.TotalMinutes) + ")";

			// Rows whose Minutes is at most the whole minutes elapsed rotate. Priority drops by
			// one, and 1 wraps to the count of rows sharing that Minutes. Example: three rows at
			// 60 with priorities 1, 2, 3 become 3, 1, 2.
			DAL.FreeSQLNonQuery(strSQL);

			// Only priority-1 rows are scheduled, normally one message per Minutes value.
			DataTable o_DataTable = DAL.FreeSQLQuery(" SELECT Minutes, String " +
			                                         " FROM LocalPush " + 
			                                         " WHERE CAST(Priority as integer) = 1 ");

			Debug.LogError("Local push step 2.");

			foreach(DataRow o_Row in o_DataTable.Rows)
			{
				string strColumn = string.Empty;

				int nMinutes = 0;

				string strMinutes = string.Empty;

				object objString, objMinutes;

				if(o_Row.TryGetValue("String", out objString))
				{
					Debug.LogError("Local push step 3.");

					strColumn = Convert.ToString(objString);

					// "[X]" in the message text becomes the stored high score in meters.
					strColumn = strColumn.Replace("[X]", Prefs.getHighScoreInMeters().ToString());

					Debug.LogError("Local push step 4.");

					if(o_Row.TryGetValue("Minutes", out objMinutes))
					{
						strMinutes = objMinutes.ToString();

						Debug.LogError("Local push step 5.");

						if(int.TryParse(strMinutes, out nMinutes))
						{
							Debug.LogError("Local push step 6.");

							// Example: Minutes 30 gives a 1800-second delay.
							int nDelayedScheduleSeconds = (60 /* sec*/ * nMinutes) ;

							NotificationManager.Instance.ScheduleNotification("Balls & Holes", strColumn, nDelayedScheduleSeconds);

							Debug.LogError("Local push scheduled.");
						}
					}
				}
			}
		}
		else
		{
			Debug.LogError("LocalPush table does not exist");
		}
    }
}
