/*
 * Decodes encoded image bytes from a TextAsset into a texture and puts it on a renderer's
 * material. This happens at Awake or Start, depending on loadingType, or whenever Load is called.
 * The static Load overloads turn a resource name, an asset or raw bytes into a Texture2D through
 * the same LoadInternal step.
 */
using UnityEngine;

public class BytesImage : UnityBehaviour
{
	public LoadingType loadingType;
	public Material targetMaterial = null;
	public TextAsset bytesImage = null;
	public bool isSharedMaterial = true;
	public FilterMode filter = FilterMode.Bilinear;

    protected override void DoAwake()
    {
		if (loadingType == LoadingType.Awake)
		{
			Load();
		}
    }

	protected override void DoStart()
	{
		if (loadingType == LoadingType.Start)
		{
			Load();
		}
	}

	public void Load()
	{
		if (bytesImage == null)
		{
			return;
		}

		Material material = null;
		if (isSharedMaterial)
		{
			material = (targetMaterial == null) ? renderer.sharedMaterial : targetMaterial;
		}
		else
		{
			material = (targetMaterial == null) ? renderer.material : targetMaterial;
		}

		// A shared material that already has a main texture is left as it is, so objects sharing
		// it decode the bytes only once. A per-instance material always gets a fresh texture.
		if (material.mainTexture == null || !isSharedMaterial)
		{
			Texture2D tex = LoadInternal(bytesImage.bytes);
			// tex is null when decoding failed, and in that case the material's texture is set to
			// null.
			material.mainTexture = tex;
			if (tex != null)
			{
				material.mainTexture.filterMode = filter;
			}

			SpriteRoot SR = gameObject.GetComponent<SpriteRoot>();
			if (SR != null)
			{
				SR.SetPixelToUV(tex);
			}
		}

		// Clearing the asset reference makes any later call to Load return at once.
		bytesImage = null;
	}

	public static Texture2D Load(string strResourceName)
	{
		TextAsset textAsset = Resources.Load(strResourceName) as TextAsset;
		if (textAsset == null)
		{
			Debug.LogWarning(string.Format("ByteImage: Load texture 2D failed! - {0}", strResourceName));
			return null;
		}

		Texture2D tex2d = LoadInternal(textAsset.bytes);
		if (tex2d != null)
		{
			tex2d.name = strResourceName;
		}
		textAsset = null;

		return tex2d;
	}

	public static Texture2D Load(TextAsset asset)
	{
		return LoadInternal(asset.bytes);
	}

	public static Texture2D Load(byte[] bytes)
	{
		return LoadInternal(bytes);
	}

	private static Texture2D LoadInternal(byte[] bytes)
	{
		// LoadImage resizes the texture to the decoded image, so the starting 4x4 size does not
		// matter.
		Texture2D texture = new Texture2D(4, 4, TextureFormat.ARGB32, false);

		if (texture.LoadImage(bytes) == false)
		{
			Debug.LogWarning(string.Format("ByteImage: Load texture 2D from bytes failed!", ""));
			// The failed texture is destroyed straight away so that no empty texture object stays
			// behind.
			DestroyImmediate(texture);
			return null;
		}

		texture.filterMode = FilterMode.Bilinear;
		texture.wrapMode = TextureWrapMode.Repeat;

		// Apply with makeNoLongerReadable set to true uploads the texture to the GPU and drops the
		// CPU copy, so its pixels can no longer be read back.
		texture.Apply(false, true);

		return texture;
	}
}
