/*
 * Loads OpenGL entry points reached through wglGetProcAddress instead of by direct linking. Each
 * returned function pointer becomes a typed delegate stored in a matching static field of OpenGL.
 * Initialize runs one small loader per entry point, and every loader passes the exported function
 * name to GetDelegate. Because the targets are static, all users of OpenGL share them, and every
 * call to Initialize assigns them again. ShadowWinControl calls Initialize while its rendering
 * context is current; this matters because wglGetProcAddress resolves names against the current
 * context. A name that cannot be resolved leaves its field null.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace EVNEZO.CustomControls.Q3DControl
{
    /// <summary>
    /// The class keeps no state of its own. An instance exists only so Initialize can be called,
    /// and every result lands in OpenGL's static fields.
    /// </summary>
    public class OpenGLExtensionDlgs
    {
        #region Delegates

        /// <summary>
        /// The attribute applies only to glShaderSourceDlg, the next declaration. Its strings are
        /// marshalled as an array of ANSI character pointers, and ThrowOnUnmappableChar makes
        /// marshalling throw on a character that has no ANSI mapping instead of quietly
        /// substituting one. A null length array tells GL that each string is null-terminated.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, ThrowOnUnmappableChar = true)]
        public delegate void glShaderSourceDlg(UInt32 shader, Int32 count, String[] source, Int32[] length);
        /// <summary>
        /// GL returns 0 instead of a shader name when creation fails.
        /// </summary>
        public delegate UInt32 glCreateShaderDlg(UInt32 type);
        public delegate void glCompileShaderDlg(UInt32 shader);
        public delegate UInt32 glCreateProgramDlg();
        public delegate void glAttachShaderDlg(UInt32 program, UInt32 shader);
        public delegate void glLinkProgramDlg(UInt32 program);
        public delegate void glUseProgramDlg(UInt32 program);
        /// <summary>
        /// The status comes back through ref, so GL writes one integer straight into the caller's
        /// variable.
        /// </summary>
        public delegate void glGetProgramivDlg(UInt32 program, UInt32 pname, ref Int32 status);
        public delegate void glGetShaderbvDlg(UInt32 shader, UInt32 pname, ref Boolean status);
        /// <summary>
        /// GL writes the queried value into the first element, so the caller must pass an array
        /// with at least one element.
        /// </summary>
        public delegate void glGetShaderivDlg(UInt32 shader, UInt32 pname, Int32[] param);
        /// <summary>
        /// The StringBuilder must have a capacity of at least bufSize, because GL writes up to
        /// bufSize characters into it. Passing IntPtr.Zero for length skips reporting how many
        /// characters were written.
        /// </summary>
        public delegate void glGetShaderInfoLogDlg(UInt32 shader, Int32 bufSize, IntPtr length, StringBuilder infoLog);
        public delegate Boolean glIsShaderDlg(UInt32 shader);
        public delegate void glDeleteShaderDlg(UInt32 shader);
        public delegate void glDetachShaderDlg(UInt32 program, UInt32 shader);
        public delegate void glDeleteProgramDlg(UInt32 program);
        public delegate void glBindFragDataLocationDlg(UInt32 program, UInt32 color, String name);
        /// <summary>
        /// GL returns -1 when name is not an active attribute of the linked program.
        /// </summary>
        public delegate Int32 glGetAttribLocationDlg(UInt32 program, String name);
        public delegate void glEnableVertexAttribArrayDlg(UInt32 index);
        public delegate Int32 glGetUniformLocationDlg(UInt32 program, String name);
        /// <summary>
        /// GL writes n new buffer names into buffers, so the array must hold at least n elements.
        /// </summary>
        public delegate void glGenBuffersDlg(Int32 n, UInt32[] buffers);
        public delegate void glBindBufferDlg(UInt32 target, UInt32 buffer);
        /// <summary>
        /// size is in bytes. data must point to unmanaged or pinned memory holding that many bytes;
        /// IntPtr.Zero reserves storage without copying anything.
        /// </summary>
        public delegate void glBufferDataDlg(UInt32 target, Int32 size, IntPtr data, UInt32 usage);
        /// <summary>
        /// While a buffer is bound, pointer is a byte offset into that buffer, not an address. For
        /// example, with vertices laid out as three position floats followed by three normal
        /// floats, stride is 6 × 4 = 24 and the normal attribute's offset is 3 × 4 = 12.
        /// </summary>
        public delegate void glVertexAttribPointerDlg(UInt32 index, Int32 size, UInt32 type, Boolean normalized, Int32 stride, IntPtr pointer);
        /// <summary>
        /// value must hold count × 16 floats. With transpose false, GL reads each matrix in
        /// column-major order.
        /// </summary>
        public delegate void glUniformMatrix4fvDlg(Int32 location, Int32 count, Boolean transpose, float[] value);
        /// <summary>
        /// value must hold count × 9 floats, one 3×3 matrix for each count.
        /// </summary>
        public delegate void glUniformMatrix3fvDlg(Int32 location, Int32 count, Boolean transpose, float[] value);
        public delegate void glUniform1iDlg(Int32 location, Int32 v0);
        public delegate void glUniform1fDlg(int index, float v0);
        /// <summary>
        /// value must hold count × 3 floats; for example, count 2 reads 6 floats as two vectors.
        /// </summary>
        public delegate void glUniform3fvDlg(int location, int count, float[] value);
        public delegate void glBindVertexArrayDlg(uint array);
        /// <summary>
        /// GL deletes the names in the first n entries of buffers.
        /// </summary>
        public delegate void glDeleteBuffersDlg(int n, UInt32[] buffers);
        /// <summary>
        /// Sets the raster position directly in window coordinates, skipping the modelview and
        /// projection matrices.
        /// </summary>
        public delegate void glWindowPos2fDlg(float x, float y);

        #endregion Delegates

        #region Methods

        /// <summary>
        /// Each loader only assigns its own field, so the order of these calls has no effect on the
        /// outcome. One name that fails to resolve does not stop the rest, because GetDelegate
        /// returns null instead of throwing.
        /// </summary>
        public void Initialize()
        {
            this.GLCreateProgram();
            this.GLUseProgram();
            this.GLCreateShader();
            this.GLCreateShaderSource();
            this.GLCompileShader();
            this.GLAttachShader();
            this.GLLinkProgram();
            this.GLGetAttribLocation();
            this.GLGetProgramiv();
            this.GLGetShaderbv();
            this.GLGetShaderiv();
            this.GLGetShaderInfoLog();
            this.GLIsShader();
            this.GLEnableVertexAttribArray();
            this.GLGetUniformLocation();
            this.GLGenBuffers();
            this.GLBindBuffer();
            this.GLBufferData();
            this.GLVertexAttribPointer();
            this.GLUniformMatrix4fv();
            this.GLUniformMatrix3fv();
            this.GLUniform1i();
            this.GLUniform1f();
            this.GLUniform3fv();
            this.GLBindVertexArray();
            this.GLBindFragDataLocation();
            this.GLDeleteBuffers();
            this.GLDeleteShader();
            this.GLDetachShader();
            this.GLDeleteProgram();
            this.GLWindowPos2f();
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glDeleteBuffers" /> delegate.
        /// </summary>
        private void GLDeleteBuffers()
        {
            OpenGL.glDeleteBuffers = OpenGLExtensionDlgs.GetDelegate<glDeleteBuffersDlg>("glDeleteBuffers");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glBindFragDataLocation" /> delegate.
        /// </summary>
        private void GLBindFragDataLocation()
        {
            OpenGL.glBindFragDataLocation = OpenGLExtensionDlgs.GetDelegate<glBindFragDataLocationDlg>("glBindFragDataLocation");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glBindVertexArray" /> delegate.
        /// </summary>
        private void GLBindVertexArray()
        {
            OpenGL.glBindVertexArray = OpenGLExtensionDlgs.GetDelegate<glBindVertexArrayDlg>("glBindVertexArray");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glUniform3fv" /> delegate.
        /// </summary>
        private void GLUniform3fv()
        {
            OpenGL.glUniform3fv = OpenGLExtensionDlgs.GetDelegate<glUniform3fvDlg>("glUniform3fv");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glUniform1f" /> delegate.
        /// </summary>
        private void GLUniform1f()
        {
            OpenGL.glUniform1f = OpenGLExtensionDlgs.GetDelegate<glUniform1fDlg>("glUniform1f");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glUniform1i" /> delegate.
        /// </summary>
        private void GLUniform1i()
        {
            OpenGL.glUniform1i = OpenGLExtensionDlgs.GetDelegate<glUniform1iDlg>("glUniform1i");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glUniformMatrix3fv" /> delegate.
        /// </summary>
        private void GLUniformMatrix3fv()
        {
            OpenGL.glUniformMatrix3fv = OpenGLExtensionDlgs.GetDelegate<glUniformMatrix3fvDlg>("glUniformMatrix3fv");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glUniformMatrix4fv" /> delegate.
        /// </summary>
        private void GLUniformMatrix4fv()
        {
            OpenGL.glUniformMatrix4fv = OpenGLExtensionDlgs.GetDelegate<glUniformMatrix4fvDlg>("glUniformMatrix4fv");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glVertexAttribPointer" /> delegate.
        /// </summary>
        private void GLVertexAttribPointer()
        {
            OpenGL.glVertexAttribPointer = OpenGLExtensionDlgs.GetDelegate<glVertexAttribPointerDlg>("glVertexAttribPointer");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glBufferData" /> delegate.
        /// </summary>
        private void GLBufferData()
        {
            OpenGL.glBufferData = OpenGLExtensionDlgs.GetDelegate<glBufferDataDlg>("glBufferData");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glBindBuffer" /> delegate.
        /// </summary>
        private void GLBindBuffer()
        {
            // Binding buffer name 0 to a target unbinds whatever buffer was bound there.
            OpenGL.glBindBuffer = OpenGLExtensionDlgs.GetDelegate<glBindBufferDlg>("glBindBuffer");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glGenBuffers" /> delegate.
        /// </summary>
        private void GLGenBuffers()
        {
            OpenGL.glGenBuffers = OpenGLExtensionDlgs.GetDelegate<glGenBuffersDlg>("glGenBuffers");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glGetUniformLocation" /> delegate.
        /// </summary>
        private void GLGetUniformLocation()
        {
            // The loaded function returns -1 for a name that is not an active uniform, and GL
            // silently ignores uniform calls made with location -1.
            OpenGL.glGetUniformLocation = OpenGLExtensionDlgs.GetDelegate<glGetUniformLocationDlg>("glGetUniformLocation");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glEnableVertexAttribArray" /> delegate.
        /// </summary>
        private void GLEnableVertexAttribArray()
        {
            OpenGL.glEnableVertexAttribArray = OpenGLExtensionDlgs.GetDelegate<glEnableVertexAttribArrayDlg>("glEnableVertexAttribArray");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glIsShader" /> delegate.
        /// </summary>
        private void GLIsShader()
        {
            // The loaded function returns false for 0 and for a name that has already been
            // deleted.
            OpenGL.glIsShader = OpenGLExtensionDlgs.GetDelegate<glIsShaderDlg>("glIsShader");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glGetShaderInfoLog" /> delegate.
        /// </summary>
        private void GLGetShaderInfoLog()
        {
            OpenGL.glGetShaderInfoLog = OpenGLExtensionDlgs.GetDelegate<glGetShaderInfoLogDlg>("glGetShaderInfoLog");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glGetShaderiv" /> delegate.
        /// </summary>
        private void GLGetShaderiv()
        {
            OpenGL.glGetShaderiv = OpenGLExtensionDlgs.GetDelegate<glGetShaderivDlg>("glGetShaderiv");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glGetShaderbv" /> delegate.
        /// </summary>
        private void GLGetShaderbv()
        {
            OpenGL.glGetShaderbv = OpenGLExtensionDlgs.GetDelegate<glGetShaderbvDlg>("glGetShaderiv");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glGetProgramiv" /> delegate.
        /// </summary>
        private void GLGetProgramiv()
        {
            // Link success is not returned by glLinkProgram; it is read afterwards through this
            // query.
            OpenGL.glGetProgramiv = OpenGLExtensionDlgs.GetDelegate<glGetProgramivDlg>("glGetProgramiv");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glGetAttribLocation" /> delegate.
        /// </summary>
        private void GLGetAttribLocation()
        {
            OpenGL.glGetAttribLocation = OpenGLExtensionDlgs.GetDelegate<glGetAttribLocationDlg>("glGetAttribLocation");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glLinkProgram" /> delegate.
        /// </summary>
        private void GLLinkProgram()
        {
            // Linking reports no result directly; the outcome has to be read with glGetProgramiv.
            OpenGL.glLinkProgram = OpenGLExtensionDlgs.GetDelegate<glLinkProgramDlg>("glLinkProgram");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glAttachShader" /> delegate.
        /// </summary>
        private void GLAttachShader()
        {
            OpenGL.glAttachShader = OpenGLExtensionDlgs.GetDelegate<glAttachShaderDlg>("glAttachShader");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glCompileShader" /> delegate.
        /// </summary>
        private void GLCompileShader()
        {
            // Compilation reports no result directly; the status and log are read afterwards with
            // glGetShaderiv and glGetShaderInfoLog.
            OpenGL.glCompileShader = OpenGLExtensionDlgs.GetDelegate<glCompileShaderDlg>("glCompileShader");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glUseProgram" /> delegate.
        /// </summary>
        private void GLUseProgram()
        {
            OpenGL.glUseProgram = OpenGLExtensionDlgs.GetDelegate<glUseProgramDlg>("glUseProgram");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glShaderSource" /> delegate.
        /// </summary>
        private void GLCreateShaderSource()
        {
            // Of all the delegates here, only this one carries the UnmanagedFunctionPointer
            // settings declared above.
            OpenGL.glShaderSource = OpenGLExtensionDlgs.GetDelegate<glShaderSourceDlg>("glShaderSource");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glCreateShader" /> delegate.
        /// </summary>
        public void GLCreateShader()
        {
            // Unlike the other loaders, this one is public, so a caller can reload this single
            // entry point without running Initialize.
            OpenGL.glCreateShader = OpenGLExtensionDlgs.GetDelegate<glCreateShaderDlg>("glCreateShader");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glCreateProgram" /> delegate.
        /// </summary>
        private void GLCreateProgram()
        {
            OpenGL.glCreateProgram = OpenGLExtensionDlgs.GetDelegate<glCreateProgramDlg>("glCreateProgram");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glDeleteShader" /> delegate.
        /// </summary>
        private void GLDeleteShader()
        {
            // A shader that is still attached to a program is only flagged for deletion; GL frees
            // it once it has been detached.
            OpenGL.glDeleteShader = OpenGLExtensionDlgs.GetDelegate<glDeleteShaderDlg>("glDeleteShader");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glDetachShader" /> delegate.
        /// </summary>
        private void GLDetachShader()
        {
            OpenGL.glDetachShader = OpenGLExtensionDlgs.GetDelegate<glDetachShaderDlg>("glDetachShader");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glDeleteProgram" /> delegate.
        /// </summary>
        private void GLDeleteProgram()
        {
            // A program that is in use is only flagged for deletion and freed once it stops being
            // current.
            OpenGL.glDeleteProgram = OpenGLExtensionDlgs.GetDelegate<glDeleteProgramDlg>("glDeleteProgram");
        }

        /// <summary>
        /// Initializes the <see cref="OpenGL.glWindowPos2f" /> delegate.
        /// </summary>
        private void GLWindowPos2f()
        {
            // If the current context does not expose this name, the field stays null and invoking
            // it throws NullReferenceException.
            OpenGL.glWindowPos2f = OpenGLExtensionDlgs.GetDelegate<glWindowPos2fDlg>("glWindowPos2f");
        }

        /// <summary>
        /// Gets the delegate for the specified extension method.
        /// </summary>
        /// <param name="name">The name.</param>
        private static T GetDelegate<T>(string name)
        {
            // wglGetProcAddress returns IntPtr.Zero for a name it does not know, and for every
            // name when no rendering context is current.
            var ptr = OpenGL.wglGetProcAddress(name);
            // For a delegate type, default(T) is null, and that becomes the result when the lookup
            // fails.
            var del = default(T);

            if (ptr != IntPtr.Zero)
            {
                // GetDelegateForFunctionPointer builds a delegate of type T that marshals
                // arguments according to T's signature and attributes. ChangeType and the cast
                // only convert the returned Delegate back to T.
                del = (T)Convert.ChangeType(Marshal.GetDelegateForFunctionPointer(ptr, typeof(T)), typeof(T));
            }

            // Callers store this value without checking it, so a failed lookup shows up as a null
            // field in OpenGL.
            return del;
        }

        #endregion Methods
    }
}
