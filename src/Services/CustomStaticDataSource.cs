/*
 * Wraps a stream as a zip entry source and rewinds it to position 0, so the archive reads the
 * whole content even right after the stream was written.
 */
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace DevExpress.ExpressApp.Mobile.Services{
    public class CustomStaticDataSource : IStaticDataSource {
        Stream _stream;
        public CustomStaticDataSource(Stream stream) {
            _stream = stream;
        	stream.Position = 0;
        }
        public Stream GetSource() {
            return _stream;
        }
        public void SetStream(Stream inputStream) {
            _stream = inputStream;
        	_stream.Position = 0;
        }
    }
}
