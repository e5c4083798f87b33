/*
 * Loads each level listed in the save config's chapters in turn and saves a PNG of each to a
 * Screenshots folder under the data path. The static isRunning flag is set true during the loop
 * and cleared on the last level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CaptureScreenshot : MonoBehaviour
{	
	public static bool isRunning = false;

	[ContextMenu("CaptureScreenshot")]
	void AutoCaptureScreenshot()
	{
		StartCoroutine(StartCapture());
	}

	IEnumerator StartCapture()
	{
		var levels = new List<int>();
		var chapters = Singleton<SaveDateCtrl>.Instance.ConFigRoot.chapters;

		chapters.ForEach(p => {
			p.levels.ForEach(o =>
			{
				levels.Add(o);
			});
		});
		
		for (int i = 0; i < levels.Count; i++)
		{
			isRunning = true;
			SceneManager.LoadScene("Level"+ levels[i]);
			// Waits so the newly loaded scene is active and drawn before capture.
			yield return new WaitForSeconds(0.5f);
			var scen = SceneManager.GetActiveScene().name;
			// Removing five characters turns a name such as "Level12" into 12. For the third level
			// this gives "003_012.png".
			var filePath = Application.dataPath + "/Screenshots/" + this.formatName(i+1, int.Parse(scen.Remove(0, 5))) + ".png";
			ScreenCapture.CaptureScreenshot(filePath);
			if(i == levels.Count-1)
			{
				isRunning = false;
			}
		}

	}

	/// <summary>
	/// Zero-pads both numbers to three digits. Values of 100 or more are left as they are.
	/// </summary>
	string formatName(int index, int id)
	{
		string tmp_index = "";
		if(index < 10)
		{
			tmp_index = "00" + index;
		}
		else if (index < 100)
		{
			tmp_index = "0" + index;
		}
		else
		{
			tmp_index = index + "";
		}

		string tmp_id = "";
		if (id < 10)
		{
			tmp_id = "00" + id;
		}
		else if (id < 100)
		{
			tmp_id = "0" + id;
		}
		else
		{
			tmp_id = id + "";
		}

		return tmp_index + "_" + tmp_id;
	}

}
