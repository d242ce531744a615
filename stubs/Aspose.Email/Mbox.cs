// Stand-in for Aspose.Email's mbox writer (the real library needs a paid licence and no registry
// serves it). Its callers only open and close it, so it holds the file and writes nothing.
using System;
using System.IO;

namespace Aspose.Email.Storage.Mbox
{
    public class MboxrdStorageWriter : IDisposable
    {
        private readonly Stream stream;
        private readonly bool leaveOpen;

        public MboxrdStorageWriter(string path, bool leaveOpen)
            : this(new FileStream(path, FileMode.Create, FileAccess.Write), leaveOpen)
        {
        }

        public MboxrdStorageWriter(Stream stream, bool leaveOpen)
        {
            this.stream = stream;
            this.leaveOpen = leaveOpen;
        }

        public void Dispose()
        {
            if (!leaveOpen)
            {
                stream.Dispose();
            }
        }
    }
}
