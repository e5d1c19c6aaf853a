/*
 * Makes the UI Image or Text on the same GameObject fade in and out endlessly by rewriting its
 * color's alpha each frame; Start picks the component and prefers Image when both exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class Blink : MonoBehaviour
{
	private Text text;
	private Image image;   
	public float speed = 1f; 
	private float time = 0;
	private enum ObjType
	{
		TEXT = 0,
		IMAGE
	};

	private ObjType thisObjType;

	void Start()
	{
		if (gameObject.GetComponent<Image>())
		{
			thisObjType = ObjType.IMAGE;
			image = gameObject.GetComponent<Image>();
		}
		else if (gameObject.GetComponent<Text>())
		{
			thisObjType = ObjType.TEXT;
			text = gameObject.GetComponent<Text>();
		}
	}

	void Update()
	{
		if (thisObjType == ObjType.IMAGE)
		{
			image.color = GetAlphaColor(image.color);
		}
		else if (thisObjType == ObjType.TEXT)
		{
			text.color = GetAlphaColor(text.color);
		}
	}

	private Color GetAlphaColor(Color color)
	{
		time += Time.deltaTime * 5f * speed;
		// The sine is mapped from -1..1 to 0..1; at speed 1 the phase grows 5 per second, so one
		// full cycle takes about 1.26 s.
		color.a = Mathf.Sin(time) * 0.5f + 0.5f;
		return color;
	}
}
