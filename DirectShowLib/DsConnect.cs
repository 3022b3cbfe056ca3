using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace DirectShowLib
{
    /// <summary>
    /// Helpers to disconnect, connect and render pins in a filter graph.
    /// </summary>
    public static class DsConnect
    {
        /// <summary>
        /// Returned when a named pin cannot be found, so the caller gets a failure code instead of
        /// 0.
        /// </summary>
        private const int VFW_E_NOT_FOUND = unchecked((int)0x80040216);

        /// <summary>
        /// Disconnects a pin.
        /// </summary>
        /// <param name="pin">Pin to disconnect</param>
        public static void DisconnectPin(IPin pin)
        {
            // pin must not be null. The HRESULT of ConnectedTo is not checked; a null peer is what
            // marks an unconnected pin, and then nothing is done.
            IPin cedpin = null;
            try
            {
                int hr = pin.ConnectedTo(out cedpin);

                if (cedpin != null)
                {
                    // A connection has two sides, so both the peer and this pin are told to
                    // disconnect, the peer first.
                    hr = cedpin.Disconnect();
                    DsError.ThrowExceptionForHR(hr);

                    hr = pin.Disconnect();
                    DsError.ThrowExceptionForHR(hr);
                }
            }
            finally
            {
                if (cedpin != null)
                {
                    // The peer reference obtained from ConnectedTo is released even when a
                    // Disconnect call throws.
                    Marshal.ReleaseComObject(cedpin);
                }
            }
        }


        /// <summary>
        /// Disconnects all pins of a filter.
        /// </summary>
        /// <param name="filter">filter interface object, that should be disconnected.</param>
        public static void DisconnectFilterPins(IBaseFilter filter)
        {
            using (DsEnumertor.PinEnumerator cpinenum = new DsEnumertor.PinEnumerator(filter))
            {
                while (cpinenum.MoveNext())
                {
                    DisconnectPin(cpinenum.Current);
                }
            }
        }


        /// <summary>
        /// Disconnects all pins of a filter with a specific PinDirection
        /// </summary>
        /// <param name="filter">filter interface object, that should be disconnected.</param>
        /// <param name="dir">PinDirection to disconnect.</param>
        public static void DisconnectFilterPins(IBaseFilter filter, PinDirection dir)
        {
            using (DsEnumertor.PinEnumerator cpinenum = new DsEnumertor.PinEnumerator(filter))
            {
                while (cpinenum.MoveNext())
                {
                    // Only pins whose direction matches dir are disconnected; the rest are left as
                    // they are.
                    if (cpinenum.CurrentDirection == dir)
                    {
                        DisconnectPin(cpinenum.Current);
                    }
                }
            }
        }


        /// <summary>
        /// Calls the IGraphBuilder.Connect() or the IGraphBuilder.ConnectDirect() method to connect 
        /// two pins, if members are valid.
        /// </summary>
        /// <param name="graphBuilder">FilterGraph object</param>
        /// <param name="upFilter">Upstream filter object</param>
        /// <param name="sourcePinName">Name of upstream pin</param>
        /// <param name="downFilter">Downstream filter object</param>
        /// <param name="destPinName">Name of downstream pin</param>
        /// <param name="useIntelligentConnect">true if IGraphBuilder.Connect() is used, else IGraphBuilder.ConnectDirect()</param>
        /// <param name="throwErrors">Throws an error code, if IsConnected returns false</param>
        /// <returns>HRESULT of Connect()</returns>
        public static int ConnectPin(IGraphBuilder graphBuilder,
                                    IBaseFilter upFilter, string sourcePinName,
                                    IBaseFilter downFilter, string destPinName,
                                    bool useIntelligentConnect, bool throwErrors)
        {
            // This value is returned when either pin is missing and throwErrors is false.
            int hr = VFW_E_NOT_FOUND;

            if (graphBuilder == null)
            {
                throw new ArgumentNullException("graphBuilder");
            }

            if (upFilter == null)
            {
                throw new ArgumentNullException("upFilter");
            }

            if (downFilter == null)
            {
                throw new ArgumentNullException("downFilter");
            }

            IPin pinSr = null;
            IPin pinDst = null;
            try
            {
                pinSr = DsFindPin.ByName(upFilter, sourcePinName);
                // With throwErrors false, a missing pin is not an error. The connect is skipped
                // and VFW_E_NOT_FOUND is returned.
                if (throwErrors && pinSr == null)
                {
                    throw new ArgumentException("The source filter has no pin called : " + sourcePinName, sourcePinName);
                }
                    
                pinDst = DsFindPin.ByName(downFilter, destPinName);
                if (throwErrors && pinDst == null)
                {
                    throw new ArgumentException("The downstream filter has no pin called : " + destPinName, destPinName);
                }

                if (pinSr != null && pinDst != null)
                {
                    hr = ConnectPin(graphBuilder, pinSr, pinDst, useIntelligentConnect, throwErrors);
                }
            }
            finally
            {
                // The pins found by name are released here whether the connection succeeded,
                // failed or threw.
                if (pinSr != null)
                {
                    Marshal.ReleaseComObject(pinSr);
                } 
                if (pinDst != null)
                {
                    Marshal.ReleaseComObject(pinDst);
                }
            }
            return hr;
        }


        /// <summary>
        /// Calls the IGraphBuilder.Connect() or the IGraphBuilder.ConnectDirect() method to connect 
        /// two pins, if members are valid.
        /// </summary>
        /// <param name="graphBuilder">FilterGraph object</param>
        /// <param name="sourcePin">Source pin object</param>
        /// <param name="destPin">Destination pin object</param>
        /// <param name="useIntelligentConnect">true if IGraphBuilder.Connect() is used, else IGraphBuilder.ConnectDirect()</param>
        /// <param name="throwErrors">Throws an error code, if IsConnected returns false</param>
        /// <returns>HRESULT of Connect()</returns>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public static int ConnectPin(IGraphBuilder graphBuilder,
                                    IPin sourcePin, IPin destPin,
                                    bool useIntelligentConnect, bool throwErrors)
        {
            int hr = 0;

            if (graphBuilder == null)
            {
                throw new ArgumentNullException("graphBuilder");
            }

            if (sourcePin == null)
            {
                throw new ArgumentNullException("sourcePin");
            }

            if (destPin == null)
            {
                throw new ArgumentNullException("destPin");
            }

            if (useIntelligentConnect)
            {
                // Connect may insert intermediate filters. ConnectDirect with a null media type
                // joins the two pins with no filters in between.
                hr = graphBuilder.Connect(sourcePin, destPin);
                if (throwErrors)
                {
                    DsError.ThrowExceptionForHR(hr);
                }
            }
            else
            {
                hr = graphBuilder.ConnectDirect(sourcePin, destPin, null);
                if (throwErrors)
                {
                    DsError.ThrowExceptionForHR(hr);
                }
            }
            return hr;
        }


        /// <summary>
        /// Connects a source pin with any walid destination (input) on a destination filter.
        /// </summary>
        /// <param name="graphBuilder">FilterGraph object</param>
        /// <param name="sourcePin">Source pin object</param>
        /// <param name="downFilter">Downstream filter object</param>
        /// <param name="useIntelligentConnect">true if IGraphBuilder.Connect() is used, else IGraphBuilder.ConnectDirect()</param>
        /// <param name="throwErrors">Throws an error code, if IsConnected returns false</param>
        /// <returns>HRESULT of Connect()</returns>
        public static int ConnectAnyDstPin(IGraphBuilder graphBuilder, IPin sourcePin, IBaseFilter downFilter, bool useIntelligentConnect, bool throwErrors)
        {
            // -1 is returned, or passed to DsError when throwErrors is set, if the filter has no
            // unconnected input pin.
            int hr = -1;

            if (graphBuilder == null)
            {
                throw new ArgumentNullException("graphBuilder");
            }

            if (sourcePin == null)
            {
                throw new ArgumentNullException("sourcePin");
            }

            if (downFilter == null)
            {
                throw new ArgumentNullException("downFilter");
            }

            // enum pins of down filter
            using (DsEnumertor.PinEnumerator penum = new DsEnumertor.PinEnumerator(downFilter))
            {
                while (penum.MoveNext())
                {
                    // Only unconnected input pins are tried, and the loop stops at the first
                    // non-negative result. If every attempt fails, hr holds the last failure.
                    if( (penum.CurrentDirection == PinDirection.Input) && (penum.ConnectedStatus == PinConnectedStatus.Disconnected) )
                    {
                        if( useIntelligentConnect )
                        {
                            hr = graphBuilder.Connect(sourcePin, penum.Current);
                        }
                        else
                        {
                            hr = graphBuilder.ConnectDirect(sourcePin, penum.Current, null);
                        }

                        if( hr >= 0 )
                        {
                            break; // found a working destination
                        }
                    }
                }
            }
            
            // The result is checked after the using block, so the enumerator is disposed before
            // any exception.
            if (throwErrors)
            {
                DsError.ThrowExceptionForHR(hr);
            }
            return hr;
        }

        /// <summary>
        /// Calls the IGraphBuilder.Render() for a specific pin of the source filter.
        /// </summary>
        /// <param name="graphBuilder">FilterGraph object</param>
        /// <param name="source">Source filter object</param>
        /// <param name="pinName">Name of the source pin</param>
        /// <returns>HRESULT of IGraphBuilder.Render()</returns>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public static int RenderPin(IGraphBuilder graphBuilder, IBaseFilter source, string pinName)
        {
            // If no pin has that name, this code is returned without rendering and without an
            // exception.
            int hr = VFW_E_NOT_FOUND;
            if (graphBuilder == null)
            {
                throw new ArgumentNullException("graphBuilder");
            }

            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            IPin pinSr = DsFindPin.ByName(source, pinName);

            if (pinSr != null)
            {
                hr = graphBuilder.Render(pinSr);

                // The pin is released right after Render, whatever Render returned.
                Marshal.ReleaseComObject(pinSr);
            }
            return hr;
        }


        /// <summary>
        /// Tries each media type offered by srcPin directly on the two pins, without a graph.
        /// Returns 0 on the first full connection, otherwise -1 or the last QueryAccept failure.
        /// </summary>
        public static int DebugDirectConnectPins( IPin srcPin, IPin dstPin )
        {
            int hr = -1;
            if (srcPin == null)
            {
                throw new ArgumentNullException("srcPin");
            }
            if (dstPin == null)
            {
                throw new ArgumentNullException("dstPin");
            }


            using (DsEnumertor.AMMediaTypeEnumerator cemtenum = new DsEnumertor.AMMediaTypeEnumerator(dstPin))
            {
                while (cemtenum.MoveNext())
                {
                }
            }


            using ( DsEnumertor.AMMediaTypeEnumerator srcPinMtEnumer = new DsEnumertor.AMMediaTypeEnumerator(srcPin) )
            {
                while (srcPinMtEnumer.MoveNext())
                {
                    hr = dstPin.QueryAccept( srcPinMtEnumer.Current );

                    // A connection is tried only for types that dstPin accepts.
                    if( hr >= 0 )
                    {
                        hr = srcPin.Connect(dstPin, srcPinMtEnumer.Current);

                        if( hr == 0 )
                        {
                            // success
                            break;
                        }
                        else
                        {
                            // After a failed Connect, both pins are disconnected and hr is forced
                            // to -1, so a result from ReceiveConnection never escapes as success.
                            hr = dstPin.ReceiveConnection(srcPin, srcPinMtEnumer.Current);
                            hr = srcPin.ReceiveConnection(dstPin, srcPinMtEnumer.Current);
                            srcPin.Disconnect();
                            dstPin.Disconnect();

                            hr = -1;
                        }
                    }

                    string txt = DsError.GetErrorText(hr);
                }
            }
            return hr;
        }


    }
}
