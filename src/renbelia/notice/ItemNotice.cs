/*
 * Fills one bulletin row's title and text and downloads its icon through the cache. Coroutines
 * stop when data is replaced or the object is disabled.
 */
using UnityEngine;

public class ItemNotice : MonoBehaviour {

	public UILabel title;
	public UILabel content;
	public Transform icon;
	public void initData(Vo_Bulletin vo)
	{
		// Stops an earlier icon load so it can't replace the new one.
		StopAllCoroutines();
		if(vo != null){
			title.text = vo.title;
			content.text = vo.content;
			
			if(!string.IsNullOrEmpty(vo.iconUrl))
			{
				PicDler.instance.DlWithCache(vo.iconUrl, null, delegate(WWW www)
					{
						// The download may finish after the row is hidden, and a coroutine can't
						// start on an inactive object.
						if(gameObject.activeInHierarchy)
						{
							StartCoroutine(PicDler.loadTexture(PicDler.instance.shader_face, icon, www.texture, new Vector2(80,80), false));
						}
					});
			}
		}
	}
	void Destroy()
	{
		StopAllCoroutines();
	}
	void OnDisable()
	{
		StopAllCoroutines();
	}
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}



}
