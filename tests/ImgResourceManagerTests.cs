/*
 * Exercises ImgResourceManager against resources of the test assembly. It covers bitmaps and
 * colours stored and looked up by key, image lists cut from a resource strip with and without
 * transparency, and image lists read from a temporary directory that holds both good and broken
 * files.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using com.MelreZo.Utils.Resources;
using Xunit;

namespace com.MelreZo.Utils.Tests
{
	/// <summary>
	/// Tests of the image manager on Strip.png, an 8x4 strip of two 4x4 images on a magenta
	/// ground, embedded as it is and through Images.resx.
	/// </summary>
	public class ImgResourceManagerTests
	{
		private const string _StripResource = "com.MelreZo.Utils.Tests.Strip.png";

		/// <summary>
		/// xUnit makes a new instance for each test, so each fact starts with an empty manager.
		/// </summary>
		private ImgResourceManager _Manager = new ImgResourceManager(typeof(ImgResourceManagerTests).Assembly);

		[Fact]
		public void BitmapsAndColorsAreKeptApart()
		{
			_Manager.AddBitmap("strip", _StripResource);
			// Registering a name that no resource matches must not throw; later lookups of that
			// name give null and zero sizes.
			_Manager.AddBitmap("missing", "com.MelreZo.Utils.Tests.Missing.png");
			_Manager.AddColor("back", Color.Navy);
			Assert.NotNull(_Manager.GetBitmap("strip"));
			Assert.Equal(8, _Manager.GetBitmapWidth("strip"));
			Assert.Equal(4, _Manager.GetBitmapHeight("strip"));
			Assert.Equal(Color.Navy, _Manager.GetColor("back"));

			Assert.Null(_Manager.GetBitmap("missing"));
			Assert.Equal(0, _Manager.GetBitmapWidth("missing"));
			// Asking for the wrong kind of entry gives null, zero or Color.Empty rather than
			// throwing.
			Assert.Null(_Manager.GetBitmap("back"));
			Assert.Equal(0, _Manager.GetBitmapWidth("back"));
			Assert.Equal(0, _Manager.GetBitmapHeight("back"));
			Assert.Equal(Color.Empty, _Manager.GetColor("strip"));
			Assert.Equal(Color.Empty, _Manager.GetColor("none"));
			// Bitmaps and colours share one key space, so reusing the bitmap key "strip" for a
			// colour throws.
			Assert.Throws<ArgumentException>(() => _Manager.AddColor("strip", Color.Red));
		}

		[Fact]
		public void ResourceStripIsCutAndMadeTransparent()
		{
			// Cutting the 8x4 strip into 4x4 tiles gives two images. The second call turns
			// transparency on with point (0,0).
			ImageList plain = _Manager.LoadImageListResource(GetType(), "com.MelreZo.Utils.Tests.Images", "Strip", new Size(4, 4));
			ImageList clear = _Manager.LoadImageListResource(GetType(), "com.MelreZo.Utils.Tests.Images", "Strip", new Size(4, 4), true, new Point(0, 0));
			Assert.Equal(2, plain.Images.Count);
			Assert.Equal(255, ((Bitmap) plain.Images[0]).GetPixel(0, 0).A);
			// Pixel (0,0) is opaque in the plain list and fully clear in the transparent one.
			Assert.Equal(0, ((Bitmap) clear.Images[0]).GetPixel(0, 0).A);
			// A blue pixel in the second tile stays opaque blue, so only the ground is made clear.
			Assert.Equal(Color.Blue.ToArgb(), ((Bitmap) clear.Images[1]).GetPixel(1, 1).ToArgb());
		}

		[Fact]
		public void DirectoryFilesAreAddedAndBadOnesSkipped()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			try
			{
				// a.png and c.png are copies of the strip, while b.png is text under an image
				// name.
				foreach (string name in new string[] { "a.png", "c.png" })
				{
					using (Stream png = GetType().Assembly.GetManifestResourceStream(_StripResource))
					using (FileStream file = File.Create(Path.Combine(dir, name)))
					{
						png.CopyTo(file);
					}
				}
				File.WriteAllText(Path.Combine(dir, "b.png"), "not an image");

				// Two good files with two 4x4 tiles each give 4 images. The broken file is skipped
				// without throwing.
				Assert.Equal(4, ImgResourceManager.LoadImageListFromDirectory(dir, "*.png", new Size(4, 4)).Images.Count);
				// A pattern with no match and a missing directory both give an empty list instead
				// of an exception.
				Assert.Empty(ImgResourceManager.LoadImageListFromDirectory(dir, "*.gif", new Size(4, 4)).Images);
				Assert.Empty(ImgResourceManager.LoadImageListFromDirectory(Path.Combine(dir, "none"), "*.png", new Size(4, 4)).Images);
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}
	}
}
