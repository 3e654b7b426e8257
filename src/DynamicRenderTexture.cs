/*
 * Supplies a camera with a temporary render texture on demand. The texture is released on destroy,
 * on disable when immediatelyDispose is set, or when a static broadcast names it. Every enabled
 * instance listens on one shared static event, so DisposeRenderTexture releases matching textures
 * across all instances.
 */
using System;
using UnityEngine;

public class DynamicRenderTexture : MonoBehaviour
{
    public Camera _camera;
	public string textureName;
	private RenderTexture _renderTexture;
    public Vector2 rect;
	public int depth;
	public bool immediatelyDispose = true;

	public RenderTexture RenderTextureTemp
	{
		get
		{
			// The texture is allocated only on the first read, with width rect.x and height rect.y
			// truncated to int. Each read binds the camera to it again.
			if(_renderTexture == null )
			{
				_renderTexture = RenderTexture.GetTemporary((int)rect.x,(int)rect.y, depth);
				_renderTexture.name = textureName;
			}
            if(_camera != null)
            {
                _camera.targetTexture = _renderTexture;
            }
			return _renderTexture;
		}
	}

	void OnEnable()
	{
		DisposeEvent -= OnDispose;
		DisposeEvent += OnDispose;
	}

	void OnDestroy()
	{
		if(_renderTexture != null)
		{
			Dispose();
		}
		DisposeEvent -= OnDispose;
	}

	void OnDisable()
	{
		if(! immediatelyDispose)
		{
			return;
		}
		Dispose();
		DisposeEvent -= OnDispose;
	}

	void OnDispose(string name)
	{
		if(_renderTexture != null && name != _renderTexture.name)
		{
			return;
		}
		Dispose ();
	}


	public void Dispose()
	{
		if(_camera != null)
		{
			_camera.targetTexture = null;
		}
		RenderTexture.ReleaseTemporary (_renderTexture);
		_renderTexture = null;
	}


	static event Action<string> DisposeEvent;
	public static void DisposeRenderTexture(string name)
	{
		if(DisposeEvent != null)
		{
			DisposeEvent(name);
		}
	}
}
