/*
 * Stand-in for the NativeShare plug-in (the device's share sheet): SetText and AddFile keep what
 * ShareButton hands over, and Share() prints one line with the text and, when one was added, the
 * image's name. No share sheet is opened.
 */
using UnityEngine;

public class NativeShare
{
	private string m_Text = string.Empty;
	private Texture2D m_Image;

	public NativeShare SetText(string text)
	{
		m_Text = text;
		return this;
	}

	public NativeShare AddFile(Texture2D image)
	{
		m_Image = image;
		return this;
	}

	public void Share()
	{
		if (m_Image != null)
		{
			Debug.Log("[NativeShare stand-in] Share text=\"" + m_Text + "\" image=" + m_Image.name);
		}
		else
		{
			Debug.Log("[NativeShare stand-in] Share text=\"" + m_Text + "\"");
		}
	}
}
