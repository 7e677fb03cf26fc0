/*
 * Declares the WCF duplex contract for a pyramid image service and the result object it returns.
 * Clients call the service operations, and the service reports back through the callback contract.
 * ImagePyramidResults sends only the exception's text across the wire.
 */
using System;
using System.Drawing;
using System.ServiceModel;
using System.Runtime.Serialization;
using Rendario.PyramidService.Types;

namespace Rendario.PyramidService.Interfaces
{
	    [DataContract]
	    public class ImagePyramidResults
	    {
	        /// <summary>
	        /// Exception is not a DataMember, so it is not serialized; assigning it keeps
	        /// ExceptionMessage in step, and null clears the message.
	        /// </summary>
	        public Exception Exception
	        {
	            get { return exception; }
	            set
	            {
	                if (exception != value)
	                {
	                    exception = value;
	                    if (exception != null)
	                    {
	                        ExceptionMessage = exception.ToString();
	                    }
	                    else
	                    {
	                        ExceptionMessage = null;
	                    }
	                }
	            }
	        }
	
	        /// <summary>
	        /// Filled by the Exception setter; the private setter still lets the serializer set it
	        /// on the receiving side.
	        /// </summary>
	        [DataMember]
	        public String ExceptionMessage { get; private set; }
	
	
	        private Exception exception;
	
	    }
	    /// <summary>
	    /// CallbackContract makes this a duplex contract, so sessions need a binding that supports
	    /// callbacks.
	    /// </summary>
	    [ServiceContract(Namespace = "http://www.vendor.example/Rendario.PyramidService", CallbackContract = typeof(IImagePyramidServiceCallBack))]
		public interface IImagePyramidService
		{
	        [OperationContract]
	        bool Ping();
	    	
	        [OperationContract]
	        void DrawImageToImagePyramid(ImagePyramidDrawImageOptions options);
	
	        [OperationContract]
	        void ResizeImagePyramid(ImagePyramidResizeOptions options);
	
	        [OperationContract]
	        void ImagePyramidUpdated(Guid guid);
	        [OperationContract]
	        void Quit();
	        [OperationContract]
	        void InitLogging(String logPath, String logNameSpec);
	        [OperationContract]
	        void SetLogLocation(String logPath);
	
	    }  
	    [ServiceContract(Namespace = "http://www.vendor.example/Rendario.ImagePyramid")]
		public interface IImagePyramidServiceCallBack
		{
	        /// <summary>
	        /// One-way, so the service does not wait for the client to handle the notification.
	        /// </summary>
	        [OperationContract(IsOneWay = true)]
	        void ImagePyramidChanged(Guid pyramidId, Rectangle changedArea);
	
	        [OperationContract(IsOneWay = true)]
	        void ImagePyramidUpdateCompleted(ImagePyramidResults results);
		}
}
