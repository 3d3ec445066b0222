using System;
using System.IO;
using UnityEngine;
using Xunit;

public class BytesImageTests
{
	// A 1x1 PNG, and bytes that are no image, as .bytes resources.
	static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");

	[Fact]
	public void ATextureComesFromAnImageResourceAndNullFromOneThatDoesNotDecode()
	{
		string saved = EngineHost.ResourcesPath;
		string dir = Directory.CreateTempSubdirectory().FullName;
		try
		{
			Directory.CreateDirectory(Path.Combine(dir, "NoteMaterialImages"));
			File.WriteAllBytes(Path.Combine(dir, "NoteMaterialImages", "note.bytes"), Png);
			File.WriteAllText(Path.Combine(dir, "NoteMaterialImages", "broken.bytes"), "not an image");
			EngineHost.ResourcesPath = dir;

			Texture2D texture = BytesImage.Load("NoteMaterialImages/note");
			Assert.NotNull(texture);
			Assert.Equal("NoteMaterialImages/note", texture.name);
			Assert.Null(BytesImage.Load("NoteMaterialImages/broken"));
			Assert.Null(BytesImage.Load("NoteMaterialImages/missing"));
		}
		finally
		{
			EngineHost.ResourcesPath = saved;
			Directory.Delete(dir, true);
		}
	}
}
