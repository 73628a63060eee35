using System;
using System.Drawing;
using System.Collections;
using System.Reflection;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using log4net;
	
namespace com.MelreZo.Utils.Resources
{
	/// <summary>
	/// ImgResourceManager manages all used Resources in .Net Projects
	/// </summary>
	public class ImgResourceManager
	{
		private static readonly ILog _Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
			
		/// <summary>
		/// the assembly the resources are loaded from
		/// </summary>
		private Assembly _ExecAssembly;

		/// <summary>
		/// the added bitmaps and colors by key
		/// </summary>
		private Hashtable _Images = new Hashtable();
		
		/// <summary>
		/// creates a new resource manager for the given assembly
		/// </summary>
		/// <param name="assembly"></param>
		public ImgResourceManager(Assembly assembly)
		{
			_ExecAssembly = assembly;
		}
			
		/// <summary>
		/// returns a Bitmap qhich is already added using the AddBitmap() method
		/// </summary>
		/// <param name="key">the key to the bitmap</param>
		/// <returns>the bitmap, or null if no bitmap has been found</returns>
		public System.Drawing.Bitmap GetBitmap(string key)
		{
			try
			{
				// A missing key yields null from the Hashtable, so null comes back; a key holding
				// a Color fails the cast and also returns null.
				return (Bitmap) this._Images[key];
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// returns the width of a Bitmap which is already added using the AddBitmap() method
		/// </summary>
		/// <param name="key">the key to the bitmap</param>
		/// <returns>the width of the bitmap, or 0 if no bitmap has been found</returns>
		public int GetBitmapWidth(string key)
		{
			try
			{
				// A Color stored under this key makes the cast throw, which ends in the 0 returned
				// below.
				Bitmap b = (Bitmap) this._Images[key];
				if(b == null)
					return 0;
				return b.Width;
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Same rules as GetBitmapWidth: 0 for a missing key or a key that holds a color.
		/// </summary>
		public int GetBitmapHeight(string key)
		{
			try
			{
				Bitmap b = (Bitmap) this._Images[key];
				if(b == null)
					return 0;
				return b.Height;
			}
			catch
			{
				return 0;
			}
		}
		/// <summary>
		/// returns a color which is already added by using the AddColor() method
		/// </summary>
		/// <param name="key">the key to the wished color</param>
		/// <returns>the color which belongs to the given key or Color.Empty if no color with the given key exists</returns>
		public System.Drawing.Color GetColor(string key)
		{
			try
			{
				// Unboxing null throws for a missing key, so the catch turns both a missing key
				// and a key holding a bitmap into Color.Empty.
				return (Color)_Images[key];
			}
			catch
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// adds a color to the resource manager
		/// </summary>
		/// <param name="key">the key to the wished color</param>
		/// <param name="color">the wished color</param>
		public void AddColor(string key, Color color)
		{
			// Colors and bitmaps share one table, so a key already used by either throws
			// ArgumentException here.
			this._Images.Add(key, color);
		}
		/// <summary>
		/// adds a new bitmap to the resource manager
		/// </summary>
		/// <param name="key">the key to the wished bitmap</param>
		/// <param name="resourcePath">the application path to the wished bitmap</param>
		public void AddBitmap(string key, string resourcePath)
		{
			try
			{
				// A missing resource gives null and nothing is stored, so GetBitmap for this key
				// keeps returning null.
				Bitmap myBmp = this.LoadBitmap(resourcePath);
				if(myBmp == null)
					return;
				// A duplicate key throws here and the empty catch drops it, so the first value
				// added under a key is kept.
				this._Images.Add(key, myBmp);
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// This method loads an imagelist from a resx file.
		/// Requirements:
		/// imageSize.Height has to be equal to imageSize.Width
		/// images must be horizontal aligned and there size must be equal to the given imageSize
		/// </summary>
		public ImageList LoadImageListResource(Type assemblyType, string resourceHolder, string imageName, Size imageSize)
		{
			return LoadImageListResource(assemblyType,resourceHolder,imageName,imageSize,false,new Point(0,0));
		}

		/// <summary>
		/// This method loads an imagelist from a resx file.
		/// Requirements:
		/// imageSize.Height has to be equal to imageSize.Width
		/// images must be horizontal aligned and there size must be equal to the given imageSize
		/// </summary>
		public ImageList LoadImageListResource(Type assemblyType, string resourceHolder, string imageName, Size imageSize, bool makeTransparent, Point transparentPixel)
		{
			ImageList imageList = new ImageList();
			imageList.ImageSize = imageSize;

			// Resources are read from the assembly given to the constructor; assemblyType is not
			// used.
			ResourceManager resourceManager = new ResourceManager(resourceHolder,this._ExecAssembly);
			// GetObject returns null for an unknown name, which would fail at GetPixel or
			// AddStrip.
			Bitmap bmp = (Bitmap) resourceManager.GetObject(imageName);
			if(makeTransparent)
			{
				// The colour at transparentPixel, by default the top left pixel, becomes
				// transparent across the whole strip.
				Color transpColor = bmp.GetPixel(transparentPixel.X,transparentPixel.Y);
				bmp.MakeTransparent(transpColor);
			}
			// AddStrip cuts the bitmap into images of ImageSize width, so a 64x16 strip with a
			// 16x16 size gives four images.
			imageList.Images.AddStrip(bmp);
			
			return imageList;
		}
		
		/// <summary>
		/// This method loads an imagelist from the image files of a directory.
		/// Requirements:
		/// imageSize.Height has to be equal to imageSize.Width
		/// images must be horizontal aligned and there size must be equal to the given imageSize
		/// </summary>
		public static ImageList LoadImageListFromDirectory(string directory, string searchPattern, Size imageSize)
		{
			ImageList imgList = new ImageList();
			try
			{
				string[] pictureCollection = Directory.GetFiles(directory,searchPattern);
				// With no matching files the list is returned with its default image size.
				if(pictureCollection.Length < 1)
					return imgList;
				imgList.ImageSize = imageSize;
				foreach (string imgPath in pictureCollection)
				{
					try
					{
						// Each file is added as its own strip; a file that fails to load or split
						// is logged and skipped, and the rest still load.
						imgList.Images.AddStrip(Image.FromFile(imgPath));
					}catch(Exception ilExc)
					{
						_Log.Error(ilExc);
					}
				}
			}
			catch(Exception exc)
			{
				_Log.Error(exc);
			}
			return imgList;
		}

		private Bitmap LoadBitmap(string path)
		{
			try
			{
				// The path must be the full manifest resource name, and a name that is not found
				// gives null rather than an exception.
				Stream str = _ExecAssembly.GetManifestResourceStream(path);
				if(str == null)
					return null;

				return (Bitmap) Image.FromStream(str);
			}
			catch(Exception exc)
			{
				_Log.Error(exc);
				return null;
			}
		}
	}
}
