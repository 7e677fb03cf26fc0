/*
 * Checks that ImagePyramidResults derives its message from Exception, and that the hosted service
 * answers and reports through callbacks. The test class is its own callback object: each callback
 * stores what arrived and signals one shared event that the test waits on.
 */
using System;
using System.Drawing;
using System.Threading;
using Rendario.PyramidService.Interfaces;
using Rendario.PyramidService.Types;
using Xunit;

namespace Rendario.PyramidService.Tests
{
	public class ImagePyramidServiceTests : IImagePyramidServiceCallBack
	{
		/// <summary>
		/// Each Set is consumed by one WaitOne, so every wait must follow the call whose callback
		/// it expects.
		/// </summary>
		private readonly AutoResetEvent arrived = new AutoResetEvent(false);
		private Guid changedId;
		private ImagePyramidResults completed;

		[Fact]
		public void ExceptionSetsAndClearsMessage()
		{
			var results = new ImagePyramidResults { Exception = new InvalidOperationException("failed") };
			Assert.Contains("failed", results.ExceptionMessage);
			results.Exception = null;
			Assert.Null(results.ExceptionMessage);
		}

		[Fact]
		public void ServiceAnswersAndCallsBack()
		{
			var service = Program.Start(this);
			Assert.True(service.Ping());
			var id = Guid.NewGuid();
			service.ImagePyramidUpdated(id);
			Assert.True(arrived.WaitOne(10000));
			Assert.Equal(id, changedId);
			service.DrawImageToImagePyramid(new ImagePyramidDrawImageOptions());
			Assert.True(arrived.WaitOne(10000));
			// The service set Exception, but after the trip through the channel only the message
			// text is expected to arrive.
			Assert.Null(completed.Exception);
			Assert.Contains("NotSupportedException", completed.ExceptionMessage);
		}

		public void ImagePyramidChanged(Guid pyramidId, Rectangle changedArea)
		{
			changedId = pyramidId;
			arrived.Set();
		}

		public void ImagePyramidUpdateCompleted(ImagePyramidResults results)
		{
			completed = results;
			arrived.Set();
		}
	}
}
