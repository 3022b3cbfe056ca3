using System;
using System.Collections.Generic;
using DirectShowLib;
using System.Runtime.InteropServices;


namespace DirectShowLib.Conversion
{
    public class ConnectUtil
    {
        private Observer Observer;


        public ConnectUtil(Observer obs)
        {
            this.Observer = obs;
        }

        // Connects a pin to the first available other pin as specified by the template.
        //
        // Returns an HRESULT. If it returns VFW_S_PARTIAL_RENDER, you may need to 
        // render other pins of the filter.
        //
        // Parameters:
        // * sourcePin - The source pin which should be connected downstream.
        // * downFilter - The filter which should endpoint of the connection.
        // * useIntelligentConnect - "true" uses IGraphBuilder::Connect, 
        //                           "false" uses IGraphBuilder::ConnectDirect.
        public int ConnectAnyDstPin(IGraphBuilder graphBuilder, IPin sourcePin, IBaseFilter downFilter, bool useIntelligentConnect, bool correctFormatAttributes)
        {
            // Connects sourcePin to the first unconnected input pin of downFilter. All pins are
            // first tried unchanged; only if none accepts are they tried again with frame rate
            // correction, so an unchanged connection is always preferred.
            int hr = 0;

            if (graphBuilder == null)
                throw new ArgumentNullException("graphBuilder");
            if (sourcePin == null)
                throw new ArgumentNullException("sourcePin");
            if (downFilter == null)
                throw new ArgumentNullException("downFilter");

            using (DsEnumertor.PinEnumerator pinenum = new DsEnumertor.PinEnumerator(downFilter))
            {
                while (pinenum.MoveNext())
                {
                    if ((pinenum.CurrentDirection == PinDirection.Input) &&
                        (pinenum.ConnectedStatus == PinConnectedStatus.Unconnected))
                    {
                        // According to the documentation of 
                        // IGraphBuilder::Connect and IGraphBuilder::ConnectDirect,
                        // HRESULT could return S_OK, VFW_S_PARTIAL_RENDER or another
                        // FAILED(HRESULT) in a successfull connect operation.
                        //
                        // See: 1) http://msdn.microsoft.com/en-us/library/dd390939(VS.85).aspx
                        //      2) http://msdn.microsoft.com/en-us/library/dd389691(VS.85).aspx
                        //
                        hr = ConnectPins(graphBuilder, sourcePin, pinenum.Current, useIntelligentConnect, false);
                        // Success codes such as VFW_S_PARTIAL_RENDER are nonnegative and count as
                        // connected; the caller may then need to render further pins.
                        if (hr >= 0)
                        {
                            return hr;
                        }
                    }//End if (pinenum.CurrentDirection...
                }//End whileENumerating
            }//End using

            // Second pass: the same pins again, now letting ConnectPins rewrite the frame rate of
            // the offered media types.
            if (correctFormatAttributes)
            {
                using (DsEnumertor.PinEnumerator pinenum = new DsEnumertor.PinEnumerator(downFilter))
                {
                    while (pinenum.MoveNext())
                    {
                        if ((pinenum.CurrentDirection == PinDirection.Input) &&
                            (pinenum.ConnectedStatus == PinConnectedStatus.Unconnected))
                        {
                            hr = ConnectPins(graphBuilder, sourcePin, pinenum.Current, useIntelligentConnect, true);
                            if (hr >= 0)
                            {
                                return hr;
                            }
                        }//End if (pinenum.CurrentDirection...
                    }//End while ENumerating
                }//End using
            }//End if (correctFormatAttributes)

            // Return non-zero, because calling method
            // surely wants to know about connection fail.
            return DsResults.E_CannotConnect;
        }//End Function ConnectAnyDstPin

        // Connects two pins with MediaType-Correction.
        // If connecting fails without adjusting type information,
        // the format type will be adjusted and reconnected, for example
        // with certified frame rates and so on.
        //
        // This algorithm is needed to connect AviDecompressor > ColorSpace
        // "AviDecompressor uses 41.666700 FrameRate, but ColorSpace exactly 25FPS
        // 
        // AviDecompressor also offers two different mediatypes: VideoInfo = AM_MEDIA_TYPE[0] and VideoInfo2 = AM_MEDIA_TYPE[1]
        // in AM_MEDIA_TYPE[0]->pbFormat is ((VIDEOINFOHEADER*)mtRef[0]->pbFormat).AvgTimePerFrame = 416667, video size is 720x576 and biCompression=0
        // in AM_MEDIA_TYPE[1]->pbFormat is ((VIDEOINFOHEADER2*)mtRef[1]->pbFormat).AvgTimePerFrame = 416668  video size is 720x578 and biCompression=0x34363248
        public int ConnectPins(IGraphBuilder graphBuilder, IPin sourcePin, IPin targetPin, bool useIntelligentConnect, bool correctFormatAttributes)
        {
            // Tries a plain connection first; the format correction below runs only if it fails
            // and correctFormatAttributes is set.
            int hr = 0;

            if (useIntelligentConnect)
            {
                hr = graphBuilder.Connect(sourcePin, targetPin);
            }
            else
            {
                // A null media type lets the pins negotiate the type themselves.
                hr = graphBuilder.ConnectDirect(sourcePin, targetPin, null);
            }

            if (hr >= 0)
                return hr;

            if (!correctFormatAttributes)
                return hr;

            // Observer Event Sequence
            try
            {
                // EnterSequence and LevelSequence frame all correction attempts as one group; the
                // finally keeps them paired even when an attempt throws.
                Observer.EnterSequence("Connect Pins by Adjustemts");

                using (DsEnumertor.AMMediaTypeEnumerator mtenum = new DsEnumertor.AMMediaTypeEnumerator(sourcePin))
                {
                    // Try media types of output pin
                    while (mtenum.MoveNext())
                    {
                        // Each media type the output pin offers is tried in the pin's order, and
                        // the first success wins.
                        hr = ConnectDirectWithFormatCorrection(graphBuilder, sourcePin, targetPin, mtenum.Current);
                        if (hr >= 0)
                        {
                            return hr;
                        }
                    }//End while Enumerate                
                }//End Using
            }
            finally
            {
                Observer.LevelSequence();
            }

            // Return non-zero, because calling method
            // surely wants to know about connection fail.
            return DsResults.E_CannotConnect;
        }//End Function ConnectPins


        public int ConnectDirectWithFormatCorrection(IGraphBuilder graphBuilder, IPin sourcePin, IPin targetPin, AMMediaType mediaType)
        {
            // Types other than video with VideoInfo or VideoInfo2 are not corrected and simply
            // report a failed connection.
            int hr = DsResults.E_CannotConnect;

            // Only Video type is supported
            if (mediaType.majorType == MediaType.Video)
            {
                WithFormatCorrection wfc = new WithFormatCorrection(Observer);
                if (mediaType.formatType == FormatType.VideoInfo)
                {
                    // The format block is copied into a managed struct, so changing its frame time
                    // does not alter the enumerator's media type.
                    VideoInfoHeader format = (VideoInfoHeader)Marshal.PtrToStructure(mediaType.formatPtr, typeof(VideoInfoHeader));
                    hr = wfc.ConnectPins(graphBuilder, sourcePin, targetPin, mediaType, format);
                }
                else if (mediaType.formatType == FormatType.VideoInfo2)
                {
                    VideoInfoHeader2 format = (VideoInfoHeader2)Marshal.PtrToStructure(mediaType.formatPtr, typeof(VideoInfoHeader2));
                    hr = wfc.ConnectPins(graphBuilder, sourcePin, targetPin, mediaType, format);
                }
            }

            return hr;
        }//End Function ConnectDirectWithFormatCorrection
		
		
		/// <summary>
        /// Adjust Decompresor frame rate to standard one.
        /// </summary>
        private class WithFormatCorrection
        {
            private Observer Observer;
            private long[] PossibleAvgTimePerFrame;
            private SortedList<long, long> PossibleAvgTimePerFrameSortList;


            public WithFormatCorrection(Observer obs)
            {
                this.Observer = obs;
            }


            /// <summary>
            /// The list is keyed by the absolute distance from the original frame time; for
            /// candidates at the same distance only the first one added is kept.
            /// </summary>
            private void AddPossibleAvgTimePerFrame(long value, long error)
            {
                error = Math.Abs(error);

                if (!PossibleAvgTimePerFrameSortList.ContainsKey(error))
                {
                    PossibleAvgTimePerFrameSortList.Add(error, value);
                }
            }


            private static readonly decimal[] StandardFrameRates = new decimal[] {
                        23.976M,
                        24.0M,
                        25.0M,
                        29.97M,
                        30.0M,
                        50.0M,
                        59.94M,
                        60.0M
                    };


            /// <summary>
            /// Builds candidate frame times in 100 ns units, sorted by how close they are to the
            /// given time, so the smallest change is tried first.
            /// </summary>
            private void BuildPossibleAvgTimePerFrame(long time)
            {
                PossibleAvgTimePerFrameSortList = new SortedList<long, long>();

                if (time > 0)
                {
                    // The unchanged time has distance 0 and is therefore always tried first; for
                    // time <= 0 only the standard rates remain.
                    AddPossibleAvgTimePerFrame(time, 0);
                }

                long value;
                foreach (decimal frameRate in StandardFrameRates)
                {
                    // Both ceiling and floor are used because decoders round differently: for
                    // 23.976 fps, 10000000/23.976 = 417083.6, giving 417084 and 417083.
                    value = (long)Math.Ceiling(10000000 / frameRate);
                    AddPossibleAvgTimePerFrame(value, time - value);

                    value = (long)Math.Floor(10000000 / frameRate);
                    AddPossibleAvgTimePerFrame(value, time - value);
                }

                if (time > 0)
                {
                    decimal frameRate;

                    // Calculate decimal like 25.0001
                    frameRate = ((decimal)10000000) / time;
                    frameRate = Math.Round(frameRate, 1);

                    value = (long)Math.Ceiling(10000000 / frameRate);
                    AddPossibleAvgTimePerFrame(value, time - value);

                    value = (long)Math.Floor(10000000 / frameRate);
                    AddPossibleAvgTimePerFrame(value, time - value);

                    // Calculate integer like 24 or 25
                    frameRate = ((decimal)10000000) / time;
                    // Rounding to a whole rate turns 416668 (about 23.99994 fps) into 24 fps,
                    // giving 416667.
                    frameRate = Math.Round(frameRate, 0);

                    value = (long)Math.Ceiling(10000000 / frameRate);
                    AddPossibleAvgTimePerFrame(value, time - value);

                    value = (long)Math.Floor(10000000 / frameRate);
                    AddPossibleAvgTimePerFrame(value, time - value);
                }

                // The values come out in ascending order of distance, which sets the order of the
                // connection attempts below.
                PossibleAvgTimePerFrame = new long[PossibleAvgTimePerFrameSortList.Values.Count];
                PossibleAvgTimePerFrameSortList.Values.CopyTo(PossibleAvgTimePerFrame, 0);
            }//End Function BuildPossibleAvgTimePerFrame


            public int ConnectPins(IGraphBuilder graphBuilder, IPin sourcePin, IPin targetPin, AMMediaType mediaType, VideoInfoHeader format)
            {
                int hr = DsResults.E_CannotConnect;

                ObserverEvent trying = Observer.CreateEvent(ObserverInterest.Trying, "Connect Pins via Format correction");

                if (trying != null)
                {
                    trying.Write(mediaType);
                }

                // The format is passed by value, so each attempt changes only this local copy.
                BuildPossibleAvgTimePerFrame(format.AvgTimePerFrame);

                for (int i = 0; i < PossibleAvgTimePerFrame.Length; i++)
                {
                    AMMediaType mtModified = null;
                    try
                    {
                        format.AvgTimePerFrame = PossibleAvgTimePerFrame[i];

                        if (trying != null)
                        {
                            trying.Write(null, "AvgTimePerFrame={0}", format.AvgTimePerFrame);
                        }

                        // A new media type is built for each attempt so that only AvgTimePerFrame
                        // differs from the offered type.
                        mtModified = DsUtils.ComposeAMMediaType(
                            mediaType.majorType,
                            mediaType.subType,
                            mediaType.fixedSizeSamples,
                            mediaType.temporalCompression,
                            mediaType.sampleSize,
                            format);

                        // ConnectDirect with an explicit type forces exactly this format, without
                        // inserted intermediate filters.
                        hr = graphBuilder.ConnectDirect(sourcePin, targetPin, mtModified);
                        if (hr >= 0)
                        {
                            Observer.WriteEvent(ObserverInterest.TryingSuccess, mtModified, "Connected by adjusting the format");
                            return hr;
                        }
                    }
                    finally
                    {
                        if (mtModified != null)
                        {
                            // Freed in finally, so the composed type is released after a failed
                            // attempt, after a success and after an exception alike.
                            DsUtils.FreeAMMediaType(mtModified);
                        }
                    }
                }//End for (int i...

                // Only reached after every candidate failed; the pin names are logged so the
                // failed pair can be identified.
                trying = Observer.CreateEvent(ObserverInterest.TryingFailed, "Not connected");
                if (trying != null)
                {
                    trying.Write(null, "From: {0}", DsToString.PinToString(sourcePin));
                    trying.Write(null, "To: {0}", DsToString.PinToString(targetPin));
                }

                // Return non-zero, because calling method
                // surely wants to know about connection fail.
                return DsResults.E_CannotConnect;
            }//End Function ConnectPins


            /// <summary>
            /// Same procedure as the VideoInfoHeader overload, for the VideoInfo2 format.
            /// </summary>
            public int ConnectPins(IGraphBuilder graphBuilder, IPin sourcePin, IPin targetPin, AMMediaType mediaType, VideoInfoHeader2 format)
            {
                int hr = DsResults.E_CannotConnect;

                ObserverEvent trying = Observer.CreateEvent(ObserverInterest.Trying, "Connect Pins via Format correction");

                if (trying != null)
                {
                    trying.Write(mediaType);
                }

                // The format is a local copy here too, and the candidate order is the same as in
                // the VideoInfoHeader overload.
                BuildPossibleAvgTimePerFrame(format.AvgTimePerFrame);

                for (int i = 0; i < PossibleAvgTimePerFrame.Length; i++)
                {
                    AMMediaType mtModified = null;
                    try
                    {
                        format.AvgTimePerFrame = PossibleAvgTimePerFrame[i];

                        if (trying != null)
                        {
                            trying.Write(null, "AvgTimePerFrame={0}", format.AvgTimePerFrame);
                        }

                        mtModified = DsUtils.ComposeAMMediaType(
                            mediaType.majorType,
                            mediaType.subType,
                            mediaType.fixedSizeSamples,
                            mediaType.temporalCompression,
                            mediaType.sampleSize,
                            format);

                        hr = graphBuilder.ConnectDirect(sourcePin, targetPin, mtModified);
                        if (hr >= 0)
                        {
                            Observer.WriteEvent(ObserverInterest.TryingSuccess, mtModified, "Connected by adjusting the format");
                            return hr;
                        }
                    }
                    finally
                    {
                        if (mtModified != null)
                        {
                            // Freed here for the same reason as in the VideoInfoHeader overload.
                            DsUtils.FreeAMMediaType(mtModified);
                        }
                    }
                }//End for (int i...

                trying = Observer.CreateEvent(ObserverInterest.TryingFailed, "Not connected");
                if (trying != null)
                {
                    trying.Write(null, "From: {0}", DsToString.PinToString(sourcePin));
                    trying.Write(null, "To: {0}", DsToString.PinToString(targetPin));
                }

                // Return non-zero, because calling method
                // surely wants to know about connection fail.
                return DsResults.E_CannotConnect;
            }//End Function ConnectPins
        }//End Class WithFormatCorrection    
    }//End Class ConnectUtil
}
