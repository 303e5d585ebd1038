using System;
using EVNEZO.CustomControls.Q3DControl;
using System.Runtime.InteropServices;

namespace EVNEZO.CustomControls.BeamPlot.Utility
{
    /// <summary>
    /// Helpers that copy managed arrays into GPU buffer objects; a current OpenGL context is needed
    /// for every call.
    /// </summary>
    public class OpenGLUtility
    {
        /// <summary>
        /// This method initializes buffers to supply the data required 
        /// for drawing the primitives.
        /// </summary>
        /// <typeparam name="T">Generic type</typeparam>
        /// <param name="objArray">Array of objects to be buffered</param>
        /// <param name="bufferType">Element Array or Array Buffer</param>
        /// <param name="drawMode">Usage Mode</param>
        public static uint GenerateBuffer<T>(T[] objArray, uint bufferType, uint drawMode)
        {
            uint[] glBuffers = new uint[1];
            OpenGL.glGenBuffers(1, glBuffers);

            uint glBuffer = glBuffers[0];
            OpenGL.glBindBuffer(bufferType, glBuffer);

            //Get the size in bytes
            int dataSize = objArray.Length * Marshal.SizeOf(typeof(T));

            //Allocate unmanaged memory based on this size
            IntPtr newDataPtr = Marshal.AllocHGlobal(dataSize);

            //Copy the data to that memory
            CopyToPtr(newDataPtr, dataSize, objArray);

            // glBufferData copies the data into GL-owned storage, which is why the unmanaged block
            // can be freed right after.
            OpenGL.glBufferData(bufferType, dataSize, newDataPtr, drawMode);

            //Release the memory
            Marshal.FreeHGlobal(newDataPtr);

            return glBuffer;
        }

        /// <summary>
        /// Copy Object to pointer
        /// </summary>
        /// <typeparam name="T">Generic tyoe</typeparam>
        /// <param name="newDataPtr">Marshalled data pointer</param>
        /// <param name="dataSize">Size of marshalled data</param>
        /// <param name="itemsArray">Items arrya</param>
        public static void CopyToPtr<T>(IntPtr newDataPtr, int dataSize, T[] itemsArray)
        {
            byte[] array1 = new byte[dataSize];
            GCHandle handle = GCHandle.Alloc(itemsArray, GCHandleType.Pinned);
            try
            {
                Marshal.Copy(handle.AddrOfPinnedObject(), array1, 0, dataSize);
            }
            finally
            {
                handle.Free();
            }
            //Copy to the data to pointer
            Marshal.Copy(array1, 0, newDataPtr, dataSize);
        }
    }
}
