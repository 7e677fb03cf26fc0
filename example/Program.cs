/*
 * Hosts an image pyramid service over net.tcp in the same process and drives it through a duplex
 * client. Program.Start opens the host and returns a client channel bound to a callback object.
 * Ping answers directly; the other operations report back by calling into the caller's callback
 * object. Main runs each operation once and waits for Enter before Quit.
 */
using System;
using System.Drawing;
using System.ServiceModel;
using Rendario.PyramidService.Interfaces;
using Rendario.PyramidService.Types;

namespace Rendario.PyramidService
{
	/// <summary>
	/// A stand-in for the image pyramid service, a renderer: it answers each call and draws nothing.
	/// </summary>
	public class ImagePyramidService : IImagePyramidService
	{
		/// <summary>
		/// This resolves the callback channel of the call currently being served, so it is read
		/// only from inside service operations, and each report goes to the client that made that
		/// call.
		/// </summary>
		private static IImagePyramidServiceCallBack CallBack
		{
			get { return OperationContext.Current.GetCallbackChannel<IImagePyramidServiceCallBack>(); }
		}

		public bool Ping()
		{
			return true;
		}

		public void DrawImageToImagePyramid(ImagePyramidDrawImageOptions options)
		{
			ReportDrawsNothing();
		}

		public void ResizeImagePyramid(ImagePyramidResizeOptions options)
		{
			ReportDrawsNothing();
		}

		public void ImagePyramidUpdated(Guid guid)
		{
			CallBack.ImagePyramidChanged(guid, Rectangle.Empty);
		}

		public void Quit()
		{
			// Exit code 0 ends the whole process, which also closes the host that Start opened in
			// it.
			Environment.Exit(0);
		}

		public void InitLogging(String logPath, String logNameSpec)
		{
			Console.WriteLine("InitLogging: " + logPath + " " + logNameSpec);
		}

		public void SetLogLocation(String logPath)
		{
			Console.WriteLine("SetLogLocation: " + logPath);
		}

		private static void ReportDrawsNothing()
		{
			// The failure is delivered as a results object through the callback instead of being
			// thrown to the caller.
			CallBack.ImagePyramidUpdateCompleted(new ImagePyramidResults { Exception = new NotSupportedException("This stand-in draws nothing.") });
		}
	}

	public class Program : IImagePyramidServiceCallBack
	{
		public static IImagePyramidService Start(IImagePyramidServiceCallBack callBack)
		{
			// The client factory in Start must use this same binding and address for its channel
			// to reach the host.
			var binding = new NetTcpBinding(SecurityMode.None);
			var address = "net.tcp://localhost:8735/ImagePyramidService";
			var host = new ServiceHost(typeof(ImagePyramidService));
			host.AddServiceEndpoint(typeof(IImagePyramidService), binding, address);
			host.Open();
			// The callback object receives the ImagePyramidChanged and ImagePyramidUpdateCompleted
			// calls that the service makes during operations on this channel.
			return new DuplexChannelFactory<IImagePyramidService>(callBack, binding, address).CreateChannel();
		}

		public static void Main()
		{
			var service = Start(new Program());
			Console.WriteLine("Ping: " + service.Ping());
			service.InitLogging("logs", "pyramid-*.log");
			service.SetLogLocation("logs");
			service.ImagePyramidUpdated(Guid.NewGuid());
			service.DrawImageToImagePyramid(new ImagePyramidDrawImageOptions());
			service.ResizeImagePyramid(new ImagePyramidResizeOptions());
			// Keeps the process alive so callbacks can print before Quit exits.
			Console.ReadLine();
			service.Quit();
		}

		public void ImagePyramidChanged(Guid pyramidId, Rectangle changedArea)
		{
			Console.WriteLine("ImagePyramidChanged: " + pyramidId + " " + changedArea);
		}

		public void ImagePyramidUpdateCompleted(ImagePyramidResults results)
		{
			Console.WriteLine("ImagePyramidUpdateCompleted: " + results.ExceptionMessage);
		}
	}
}
