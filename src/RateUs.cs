/*
 * Counts game endings and shows a rate-us popup when the new count equals a number stored in the
 * RateUs table. Reaching the number in the last row, or rating or declining, sets the counter to
 * -1 so prompting stops.
 */
using UnityEngine;
using System.Collections.Generic;

public static class RateUs {
	private static int m_GameEndingsCount = 0;

	public static void EndOfGameTriggerRateUs(string strAppStoreURL)
	{
		// -1 is the disabled marker, so nothing is read or counted after it is set.
		m_GameEndingsCount = Prefs.getRateUs();
		if(m_GameEndingsCount != -1)
		{
			SQLFormater o_SQLForm = new SQLFormater("RateUs");

			if(DAL.IsTableExist(o_SQLForm))
			{
				DataTable o_DataTable = DAL.Select(o_SQLForm);

				List<DataRow> o_DataRows = o_DataTable.Rows;

				// Saves the incremented count before the scan; if the table is missing, the count
				// is not advanced.
				Prefs.setRateUs(m_GameEndingsCount + 1);

				int nCountRow = 0;
				object objAmountFromDB = 0;
				string strAmountFromDB = string.Empty;
				int nAmountFromDB = 0;

				m_GameEndingsCount++;

				foreach(DataRow o_DataRow in o_DataRows)
				{
					nCountRow++;
					// Every column of every row is compared, so the table's values act as a list
					// of trigger counts. Example: values 3, 10 and 25 show the popup at the third,
					// tenth and 25th ending, and the match in the last row also disables further
					// prompts.
					foreach(string str in o_DataTable.Columns)
					{
						if(o_DataRow.TryGetValue(str, out objAmountFromDB))
						{
							strAmountFromDB = objAmountFromDB.ToString();

							if(int.TryParse(strAmountFromDB, out nAmountFromDB))
							{
								if(m_GameEndingsCount == nAmountFromDB)
								{
									if(nCountRow == o_DataRows.Count)
									{
										Prefs.setRateUsDisable();
									}

									// In case they out from the app to leave a review, backgrounding will not trigger
									SecurePlayerPrefs.SetInt("OutFromAppForActions", 1, "SECRET_KEY");

									AndroidRateUsPopUp rateUsPopup = AndroidRateUsPopUp.Create("Rate us!", "Don't hate us.", strAppStoreURL, "Rate app", "Later", "No, thanks");
									rateUsPopup.OnComplete += result => {
										switch (result) {
											case AndroidDialogResult.RATED:
												Prefs.setRateUsDisable();
												Debug.Log ("Rate button pressed");
												break;
											case AndroidDialogResult.REMIND:
												Debug.Log ("Remind button pressed");
												break;
											case AndroidDialogResult.DECLINED:
												Prefs.setRateUsDisable();
												Debug.Log ("Decline button pressed");
												break;
										}
									};
								}
							}
							else
							{
								Debug.LogError("RateUs Parsing Error");
							}
						}
					}
				}
			}
			else
			{
				Debug.LogError("RateUs Table Does not exist.");
			}
		}
	}
}
