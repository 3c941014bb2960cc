/*
 * Runs a slideshow on m_PhotoMaterial. It loads BowlingoImage1.png through BowlingoImageN.png from
 * the Resources folder under Application.dataPath, where N is the length of m_RollScore on the
 * GameProgress object. Each image shows for two seconds, and the sequence then restarts. The
 * waitFinish flag keeps one pass running at a time.
 */
using UnityEngine;
using System.Collections;

public class Photo : MonoBehaviour {
	
	public Material m_PhotoMaterial;
	private GameProgress gameProgress;
	
	public string m_mainPath;
	public string[] url;
	Texture2D photo;
	private bool waitFinish = false;
	
	// Use this for initialization
	void Awake () {
		// Awake finds GameProgress so it is set before Start sizes the array from it.
		gameProgress		= GameObject.FindGameObjectWithTag("GameProgress").GetComponent<GameProgress>();
	}
	
	void Start ()
	{
		// Only the array's length is used, as the image count.
		url = new string[gameProgress.m_RollScore.Length];
	}
	
	// Update is called once per frame
	void Update () {
		if (!waitFinish)
		    StartCoroutine("ShowPhotos");
	}
	
	IEnumerator ShowPhotos()
	{
		waitFinish = true;	 
		for (int i=0; i<url.Length; ++i)
		{
			// For i = 0 this builds ".../Resources/BowlingoImage1.png".
			WWW www = new WWW("file://" + Application.dataPath + "/Resources/"+"BowlingoImage"+ (i+1) + ".png");
			yield return www;
			// Destroys the previous texture before replacing it, so only one loaded photo is held
			// at a time.
			Destroy(photo);
			photo = new Texture2D(0,0,TextureFormat.DXT5,false);
			www.LoadImageIntoTexture(photo);
			www.Dispose();
			m_PhotoMaterial.mainTexture = photo;
			yield return new WaitForSeconds(2);
		}
		waitFinish = false;
	}
}
