using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// General splash loader that loads files from given directory
/// </summary>
[RequireComponent(typeof(SplashDisplayer))]
public class SplashLoader : MonoBehaviour 
{
	#region private fields
	
	/// <summary>
	/// File directory to look for splashes.
	/// </summary>
	private string directory;
	
	/// <summary>
	/// Component containing all loaded splashes that should be displayed.
	/// </summary>
	private SplashDisplayer displayer;
	
	/// <summary>
	/// Indicate whether we are about to load the first splash.
	/// </summary>
	private bool firstSplash = true;

	#endregion
	
	#region monobehavior

	/// <summary>
	/// Initializes the fields
	/// </summary>
	private void Start() 
	{
		displayer = GetComponent<SplashDisplayer>();
		directory = DataProvider.Misc.GetValue("splashDir");
		LoadSplashes();
	}
	
	private void OnDisable()
	{
	}

	private void AppStart(NotificationCenter.Notification n)
	{
		LoadSplashes();
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "AppStart", keepAsLast: true);
	}

	#endregion
	
	#region methods

	/// <summary>
	/// Loads all splashes and shows them on the splash displayer.
	/// </summary>
	private void LoadSplashes()
	{
		StartCoroutine(LoadSplashesCoroutine());
	}
	
	private IEnumerator LoadSplashesCoroutine()
	{
		// The directory is relative to Application.dataPath.
		var dirInfo = new DirectoryInfo(Application.dataPath + "/" + directory);
		var files = dirInfo.GetFiles();
		// Set to false first so the displayer does not report done while files are still loading.
		displayer.AllSplashesLoaded = false;
		foreach (var fileInfo in files)
		{
			if (IsAcceptableImageFile(fileInfo))
			{
				var filePath = "file://" + fileInfo.FullName;
				var www = new WWW(filePath);
				// One file is loaded per yield, in the order GetFiles returns them.
				yield return www;
				displayer.AddSplash(www.texture);
				www.Dispose();
				// Display starts after the first image loads. Later images are appended while
				// splashes are already showing.
				if (firstSplash)
				{
					firstSplash = false;
					displayer.StartDisplayingSplashes();
				}
			}
		}
		// With no acceptable files, display never started, so this sends done at once through the
		// setter.
		displayer.AllSplashesLoaded = true;
	}
	
	/// <summary>
	/// Determines whether the given file is jpg or png image.
	/// </summary>
	/// <returns>
	/// true if file is accepted
	/// </returns>
	/// <param name='fileInfo'>
	/// File info about a file in question.
	/// </param>
	private bool IsAcceptableImageFile(FileInfo fileInfo) 
	{
		// Compared in lower case, so ".PNG" is accepted but ".jpeg" is not.
		return fileInfo.Extension.ToLower().Equals(".jpg") || fileInfo.Extension.ToLower().Equals(".png");
	}

	#endregion	
}
