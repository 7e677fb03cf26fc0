/*
 * Empty data contracts used as the draw and resize arguments.
 */
using System.Runtime.Serialization;

namespace Rendario.PyramidService.Types
{
	[DataContract]
	public class ImagePyramidDrawImageOptions
	{
	}

	[DataContract]
	public class ImagePyramidResizeOptions
	{
	}
}
