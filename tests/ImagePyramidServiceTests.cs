using System;
using Rendario.PyramidService.Interfaces;
using Xunit;

namespace Rendario.PyramidService.Tests
{
	public class ImagePyramidServiceTests
	{
		[Fact]
		public void ExceptionSetsAndClearsMessage()
		{
			var results = new ImagePyramidResults { Exception = new InvalidOperationException("failed") };
			Assert.Contains("failed", results.ExceptionMessage);
			results.Exception = null;
			Assert.Null(results.ExceptionMessage);
		}
	}
}
