// Stand-in for the Glide image loader, which NuGet here does not serve: Into downloads the URL's image
// and shows it in the ImageView.
using System.Net.Http;
using Android.Content;
using Android.Graphics;
using Android.Widget;

namespace Com.Bumptech.Glide
{
	public class Glide : Java.Lang.Object
	{
		public static RequestManager With(Context context)
		{
			return new RequestManager();
		}

		public static RequestManager With(Android.Support.V4.App.Fragment fragment)
		{
			return new RequestManager();
		}
	}

	public class RequestManager : Java.Lang.Object
	{
		public RequestBuilder Load(string url)
		{
			return new RequestBuilder(url);
		}
	}

	public class RequestBuilder : Java.Lang.Object
	{
		private static readonly HttpClient client = new HttpClient();
		private readonly string url;

		public RequestBuilder(string url)
		{
			this.url = url;
		}

		public async void Into(ImageView view)
		{
			try
			{
				var bytes = await client.GetByteArrayAsync(url);
				view.SetImageBitmap(await BitmapFactory.DecodeByteArrayAsync(bytes, 0, bytes.Length));
			}
			catch (HttpRequestException)
			{
				// As Glide does, a failed load leaves the view as it is.
			}
		}
	}
}
