/*
 * Declares the file and diagnostics primitives a logger works with: a log folder path, existence
 * checks, whole-file reads, stream writers, a handle count, descriptions of calling methods, and
 * single-line output. Analytics records a named event whose values default to null.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Utils
{
    public interface IInternalLog
    {
            string LogPath { [MethodImpl(MethodImplOptions.NoInlining)] get; }
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            bool FileExists(String fileName);

            [MethodImpl(MethodImplOptions.NoInlining)]
            Int32 GetHandleCount();

            [MethodImpl(MethodImplOptions.NoInlining)]
            String FileReadAllText(String filename);

            /// <summary>
            /// Pairs with CloseStreamWriter, which takes the StreamWriter this returns; append is
            /// passed in by the caller.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            StreamWriter GetStreamWriter(String filename, Boolean append);
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            void CloseStreamWriter(StreamWriter stream);

            /// <summary>
            /// This overload lets the caller choose the stack frame to start from; the next one
            /// takes only the values to include.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            String GetCallingMethodInfo(int startingFrame, params Object[] args);

            [MethodImpl(MethodImplOptions.NoInlining)]
            String GetCallingMethodInfo(params Object[] args);

            [MethodImpl(MethodImplOptions.NoInlining)]
            void WriteLine(object line);

            /// <summary>
            /// Records an analytics event with its values.
            /// </summary>
            void Analytics(string name, System.Collections.Generic.Dictionary<string, string> values = null);
        }
    }
