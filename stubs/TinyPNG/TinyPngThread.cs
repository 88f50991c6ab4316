// Stand-in of the TinyPNG asset's TinyPngThread (not the asset itself). The TinyPNG web service is not
// rebuilt: the "compressed" result is the file's own bytes, read in the background and handed back
// through ProcessData and then Finish on the main thread.
using System.IO;
using System.Threading.Tasks;
using UnityEngine;

namespace BrainBit.TinyPNG
{
    public class TinyPngThread : MonoBehaviour
    {
        public string Name;
        public bool Logging;
        public byte[] ResultBytes = new byte[0];
        public event TinyPNGThreadCallback ProcessData;
        public event TinyPNGThreadCallback Finish;

        private Task<byte[]> mWork;

        public void Compress(string apiKey, string path)
        {
            if (Logging)
                Debug.Log(Name + ": compressing " + path);
            mWork = Task.Run(() => File.ReadAllBytes(path));
        }

        private void Update()
        {
            if (mWork == null || !mWork.IsCompleted)
                return;
            var work = mWork;
            mWork = null;
            if (work.IsFaulted)
            {
                Debug.LogError(Name + ": " + work.Exception.InnerException.Message);
                ResultBytes = new byte[0];
            }
            else
                ResultBytes = work.Result;
            if (Logging)
                Debug.Log(Name + ": done, " + ResultBytes.Length + " bytes");
            if (ProcessData != null)
                ProcessData(this);
            if (Finish != null)
                Finish(this);
        }
    }
}
