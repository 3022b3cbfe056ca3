using System;
using System.Text;
using System.Diagnostics;
using DirectShowLib.Conversion.Properties;
using melveLia;

namespace DirectShowLib.Conversion
{
    /// <summary>
    /// Management of the errors.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    public static class Exceptions
    {
        /// <summary>
        /// Retrieving the message texts of Errors
        /// </summary>
        /// <param name="err">The ConversionError that is meant.</param>
        /// <returns>The Message of the received Error.</returns>
        public static string GetErrorText(this ConversionError err)
        {
            // The resource key is "Error_" plus the enum member name, so renaming a
            // ConversionError member silently drops its translated text.
            string text = Resources.ResourceManager.GetString("Error_" + err.ToString(), Resources.Culture);
            // A missing resource falls back to the enum name, so the message is never null even
            // without a resource entry.
            if (text == null)
                text = err.ToString();
            return text;
        }

        #region Forward
        /// <summary>
        /// Reenlists ConversionExceptions.
        /// </summary>
        /// <param name="e">The enlisted ConversionException.</param>
        /// <returns>The reenlisted ConversionException.</returns>
        public static ConversionException Forward(this ConversionException e)
        {
            // The original exception becomes the InnerException while its message and Error are
            // carried over, so the stack trace of the first throw is kept.
            return new ConversionException(e);
        }

        /// <summary>
        /// Transform general Exceptions in ConversionExceptions.
        /// </summary>
        /// <param name="e">The enlisted Exception.</param>
        /// <returns>The new generated ConversionException.</returns>
        public static ConversionException Forward(this Exception e)
        {
            // Any non-conversion exception is tagged ConversionError.Unknown and keeps its own
            // message and the exception itself as inner exception.
            return new ConversionException(e.Message, e, ConversionError.Unknown);
        }

        /// <summary>
        /// Transform general Exceptions in ConversionExceptions.
        /// </summary>
        /// <param name="text">Textmessage of the new ConversionExceptions.</param>
        /// <param name="e">The enlisted Exception.</param>
        /// <returns>The new generated ConversionException.</returns>
        public static ConversionException Forward(string text, Exception e)
        {
            // Same as the single-argument overload, but the caller's text replaces the inner
            // exception's message.
            return new ConversionException(text, e, ConversionError.Unknown);
        }
        #endregion
        /// <summary>
        /// The basic ConversionException holds a ConversionError
        /// and automaticly translates it in an "human readable" Text.
        /// </summary>
        public class ConversionException : Exception
        {
            /// <summary>
            /// Holds the ConversionError
            /// </summary>
            private ConversionError mError;

            /// <summary>
            /// Generate a new ConversionException
            /// </summary>
            /// <param name="error">The ConversionError of this Exception.</param>
            public ConversionException(ConversionError error)
                : base(GetErrorText(error))
            {
                this.mError = error;
            }

            /// <summary>
            /// Generate a new ConversionException with an other Message
            /// </summary>
            /// <param name="text">The individual Message</param>
            /// <param name="error">The ConversionError of this Exception.</param>
            public ConversionException(string text, ConversionError error)
                : base(text)
            {
                this.mError = error;
            }

            /// <summary>
            /// Generate a new ConversionException with an other Message and InnerException
            /// </summary>
            /// <param name="text">The individual Message</param>
            /// <param name="e">The inner Exception that caused this Exception.</param>
            /// <param name="error">The ConversionError of this Exception.</param>
            public ConversionException(string text, Exception e, ConversionError error)
                : base(text, e)
            {
                this.mError = error;
            }

            /// <summary>
            /// Generate a new ConversionException by an other ConversionException
            /// The error is copied.
            /// </summary>
            /// <param name="e">Exception for copy</param>
            public ConversionException(ConversionException e)
                : base(e.Message, e)
            {
                // Reads Error from the wrapped exception, so a null argument throws
                // NullReferenceException before the base message is used.
                this.mError = e.Error;
            }

            /// <summary>
            /// Generate a new ConversionException with an additional Textpart
            /// </summary>
            /// <param name="error">The ConversionError of this Exception.</param>
            /// <param name="addText">The additional Textpart that will linked with ':' to the full Text.</param>
            public ConversionException(ConversionError error, string addText)
                : base(GetErrorText(error) + ": " + addText)
            {
                // The message has the form "<error text>: <addText>", for example "Cannot open:
                // clip.avi".
                this.mError = error;
            }

            /// <summary>
            /// Generate a new ConversionException with an additional Textpart
            /// </summary>
            /// <param name="error">The ConversionError of this Exception.</param>
            /// <param name="addTextFormat">The additional Textpart as format that will linked with ':' to the full Text.</param>
            /// <param name="args">The additional Textpart args.</param>
            public ConversionException(ConversionError error, string addTextFormat, params object[] args)
                : base(GetErrorText(error) + ": " + String.Format(addTextFormat, args))
            {
                // String.Format runs inside the base call, so a malformed format string throws
                // FormatException instead of building this exception.
                this.mError = error;
            }

            /// <summary>
            /// The ConversionError of this Exception.
            /// </summary>
            public ConversionError Error
            {
                [DebuggerStepThrough]
                get
                {
                    return this.mError;
                }
            }
        }

        /// <summary>
        /// This Exceptions contains the Filename of a failed operation.
        /// Like Playback or Record
        /// </summary>
        public class FileException : ConversionException
        {
            private string mFileName;

            /// <summary>
            /// Generate a new FileException
            /// </summary>
            /// <param name="error">The ConversionError.</param>
            /// <param name="fileName">the Filename that caused this Exception.</param>
            public FileException(ConversionError error, string fileName)
                : base(GetErrorText(error) + ": " + fileName, error)
            {
                // The file name appears both in the message and in FileName, so callers need not
                // parse the message to get it.
                this.mFileName = fileName;
            }

            /// <summary>
            /// The Filename that caused this Exception.
            /// </summary>
            public string FileName
            {
                [DebuggerStepThrough]
                get
                {
                    return this.mFileName;
                }
            }
        }

        /// <summary>
        /// This Exceptions contains an unmanaged reference
        /// to the Graphbuilder that builds the graph.
        /// </summary>
        public class BuildGraphException : ConversionException
        {
            private System.Object mGraphBuilder;

            /// <summary>
            /// Generate a new BuildGraphException
            /// </summary>
            /// <param name="error">The ConversionError.</param>
            /// <param name="graphBuilder">Pointer to the GraphBuilder that caused this Exception.</param>
            public BuildGraphException(ConversionError error, System.Object graphBuilder)
                : base(GetErrorText(error), error)
            {
                // The graph builder is only held, not released here, so the COM object stays alive
                // as long as this exception is reachable.
                this.mGraphBuilder = graphBuilder;
            }

            /// <summary>
            /// Same as the two-argument constructor, but keeps the causing exception as
            /// InnerException.
            /// </summary>
            public BuildGraphException(ConversionError error, System.Object graphBuilder, Exception e)
                : base(GetErrorText(error), e, error)
            {
                mGraphBuilder = graphBuilder;
            }

            /// <summary>
            /// Pointer to the GraphBuilder that caused this Exception.
            /// </summary>
            public Object GraphBuilder
            {
                get { return this.mGraphBuilder; }
            }
        }
    }
}
