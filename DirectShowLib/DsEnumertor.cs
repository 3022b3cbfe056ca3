using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
  /// <summary>
  /// Utilities for the discovering and enumeration of directshow filters and pins.
  /// </summary>
  public static class DsEnumertor
  {
    #region Filter class

    /// <summary>
    /// An enumerator with explicit exception handling that wraps IEnumFilters.
    /// </summary>
    [DebuggerDisplay("Current={CurrentFilterName}")]
    public class FilterEnumerator : System.Collections.Generic.IEnumerator<IBaseFilter>
    {
      #region Data

      /// <summary>
      /// The enumerator interface to the set of filters.
      /// </summary>
      private IEnumFilters ppEnum = null;

      /// <summary>
      /// This is a fail safe to abort a potentailly unlimited loop.
      /// </summary>
      private int Counter = 0;

      /// <summary>
      /// A reused array of one that can be passed to IEnumFilters.
      /// </summary>
      private IBaseFilter[] pFilters = new IBaseFilter[1];

      /// <summary>
      /// Cached filter info if any.
      /// </summary>
      private FilterInfo FInf = new FilterInfo();

      #endregion

      #region Object lifetime

      /// <summary>
      /// Gets the filter enumerator of a filter graph.
      /// </summary>
      /// <param name="graph">The filter graph to enumerate.</param>
      public FilterEnumerator(IFilterGraph graph)
      {
        int hr = graph.EnumFilters(out ppEnum);
        DsError.ThrowExceptionForHR(hr);
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="FilterEnumerator"/> class.
      /// </summary>
      /// <param name="enumFilters">The enumerator to wrap.</param>
      public FilterEnumerator(IEnumFilters enumFilters)
      {
        ppEnum = enumFilters;
      }

      /// <summary>
      /// Releases unmanaged resources and performs other cleanup operations before the
      /// <see cref="FilterEnumerator"/> is reclaimed by garbage collection.
      /// </summary>
      ~FilterEnumerator()
      {
        // The finalizer runs the same release path as Dispose; Dispose does not suppress
        // finalization, so it may run twice, and the null checks make the second run do nothing.
        Dispose();
      }

      #endregion

      #region Private methods

      /// <summary>
      /// Expunges cached filter information.
      /// </summary>
      private void ClearFilterInfo()
      {
        // FreeFilterInfo releases the graph reference that QueryFilterInfo handed out; pGraph is
        // then nulled so a second clear or a later ValidateFilterInfo does not reuse a released
        // reference.
        DsUtils.FreeFilterInfo(FInf);
        FInf.pGraph = null;
      }

      /// <summary>
      /// Clears the current filter if any.
      /// </summary>
      private void ClearCurrentFilter()
      {
        if (null != pFilters[0])
        {
          Marshal.ReleaseComObject(pFilters[0]);
          pFilters[0] = null;
        }
      }

      #endregion

      #region IDisposable

      /// <summary>
      /// Releases the resources used by the <see cref="FilterEnumerator"/> object.
      /// </summary>
      public void Dispose()
      {
        // The current item and cached info are released before the enumerator itself, and each
        // step nulls its field, so Dispose may be called more than once.
        ClearCurrentFilter();
        ClearFilterInfo();

        if (null != ppEnum)
        {
          Marshal.ReleaseComObject(ppEnum);
          ppEnum = null;
        }
      }
      #endregion

      #region Properties

      /// <summary>
      /// Ensures that Filter Info is available.
      /// </summary>
      private void ValidateFilterInfo()
      {
        // A null pGraph marks the cache as empty, so QueryFilterInfo runs once per filter;
        // ClearFilterInfo resets pGraph to null so the next filter is queried afresh.
        if (FInf.pGraph == null)
        {
          int hr = pFilters[0].QueryFilterInfo(out FInf);
          DsError.ThrowExceptionForHR(hr);
        }
      }

      /// <summary>
      /// Gets the name of the current filter.
      /// </summary>
      public string CurrentFilterName
      {
        get
        {
          ValidateFilterInfo();
          return FInf.achName; // Guaranteed a name, may be len 0.
        }
      }
      #endregion

      #region Misc. methods

      /// <summary>
      /// Gets a Filter Info structure about the current filter.
      /// </summary>
      /// <returns>A FilterInfo struct populated with useful data.</returns>
      public FilterInfo CurrentFilterInfo()
      {
        // Unlike CurrentFilterName, this result is not cached, so the caller owns the graph
        // reference in the returned struct and should free it.
        FilterInfo fi;
        int hr = pFilters[0].QueryFilterInfo(out fi);
        DsError.ThrowExceptionForHR(hr);
        return fi;
      }

      /// <summary>
      /// Gets an enumerator for the pins on the current filter. 
      /// </summary>
      /// <returns>A pin enumerator that deals with explicit exception handling.</returns>
      public DsEnumertor.PinEnumerator CurrentFilterPinEnumerator()
      {
        // The pin enumerator queries the current filter, so this throws if MoveNext has not yet
        // returned true.
        return new DsEnumertor.PinEnumerator(pFilters[0]);
      }

      /// <summary>
      /// Removes the current filter from existance as far as this class is concerned. 
      /// </summary>
      /// <returns>The current filter if any.</returns>
      public IBaseFilter DetachCurrentFilter()
      {
        // Ownership passes to the caller, who must release the filter; because the slot is
        // emptied, the next MoveNext or Dispose will not release it too.
        IBaseFilter retVal = pFilters[0];
        pFilters[0] = null;
        return retVal;
      }

      #endregion

      #region IEnumerator<IBaseFilter> Members

      public IBaseFilter Current
      {
        [DebuggerStepThrough]
        get { return pFilters[0]; }
      }

      #endregion

      #region IEnumerator Members

      object System.Collections.IEnumerator.Current
      {
        get { return pFilters[0]; }
      }

      public bool MoveNext()
      {
        // The previous filter and its cached info are released before fetching the next one,
        // because Next overwrites the reused slot and the old reference would otherwise never be
        // released.
        ClearCurrentFilter();
        ClearFilterInfo();

        // basic fail safe
        if (++Counter > 1000)
          return false;

        // Next returns S_OK (0) only when it filled the one slot; S_FALSE (1) at the end of the
        // set and any failure code both end the loop, so MoveNext never throws for an enumeration
        // error.
        int hr = ppEnum.Next(1, pFilters, IntPtr.Zero);

        if (hr != 0)
          return false;

        return true;
      }

      public void Reset()
      {
        // The fail-safe counter restarts with the enumeration, so a reset enumerator again allows
        // up to 1000 items.
        Counter = 0;
        ppEnum.Reset();
      }

      #endregion
    }
    #endregion

    #region Pins class

    /// <summary>
    /// An enumerator with explicit exception handling that wraps IEnumPins.   
    /// </summary>
    [DebuggerDisplay("Current={CurrentPinName} Conncted={IsCurrentPinConnected} Direction={CurrentDirection}")]
    public class PinEnumerator : System.Collections.Generic.IEnumerator<IPin>
    {
      #region Data

      /// <summary>
      /// The enumerator interface to the set of pins.
      /// </summary>
      private IEnumPins ppEnum;

      /// <summary>
      /// This is a fail safe to abort a potentailly unlimited loop.
      /// </summary>
      private int Counter = 0;

      /// <summary>
      /// A reused array of one that can be passed to IEnumPins.
      /// </summary>
      private IPin[] pPins = new IPin[1];

      /// <summary>
      /// Cached pin info if any.
      /// </summary>
      private PinInfo PInf;

      #endregion

      #region Object lifetime

      /// <summary>
      /// Initializes a new instance of the <see cref="PinEnumerator"/> class.
      /// Gets a pin enumerator for a filter.
      /// </summary>
      /// <param name="filter">The filter to enumerate.</param>
      public PinEnumerator(IBaseFilter filter)
      {
        int hr = filter.EnumPins(out ppEnum);
        DsError.ThrowExceptionForHR(hr);
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="PinEnumerator"/> class.
      /// Wraps a enumerator for pins.
      /// </summary>
      /// <param name="enumPins"> The enumerator to wrap.</param>
      public PinEnumerator(IEnumPins enumPins)
      {
        ppEnum = enumPins;
      }

      /// <summary>
      /// Releases unmanaged resources and performs other cleanup operations before the
      /// <see cref="PinEnumerator"/> is reclaimed by garbage collection.
      /// </summary>
      ~PinEnumerator()
      {
        Dispose();
      }

      #endregion

      #region Private methods

      /// <summary>
      /// Expunges cached pin information.
      /// </summary>
      private void ClearPinInfo()
      {
        // FreePinInfo releases the owning-filter reference held in the cached PinInfo; the field
        // is then nulled so ValidatePinInfo queries again for the next pin.
        DsUtils.FreePinInfo(PInf);
        PInf.filter = null;
      }

      /// <summary>
      /// Clears the current pin if any.
      /// </summary>
      private void ClearCurrentPin()
      {
        if (null != pPins[0])
        {
          Marshal.ReleaseComObject(pPins[0]);
          pPins[0] = null;
        }
      }
      #endregion

      #region IDisposable

      /// <summary>
      /// Releases the resources used by the <see cref="PinEnumerator"/> object.
      /// </summary>
      public void Dispose()
      {
        ClearCurrentPin();
        ClearPinInfo();

        if (null != ppEnum)
        {
          Marshal.ReleaseComObject(ppEnum);
          ppEnum = null;
        }
      }
      #endregion

      #region Properties

      /// <summary>
      /// Ensures that Pin Info is available.
      /// </summary>
      private void ValidatePinInfo()
      {
        // A null filter field means no PinInfo is cached yet; QueryPinInfo fills the filter field,
        // so the query runs once per pin.
        if (PInf.filter == null)
        {
          int hr = pPins[0].QueryPinInfo(out PInf);
          DsError.ThrowExceptionForHR(hr);
        }
      }

      /// <summary>
      /// Gets the current pins name. 
      /// Caches the PinInfo.
      /// </summary>
      public string CurrentPinName
      {
        get
        {
          ValidatePinInfo();
          return PInf.name;
        }
      }

      /// <summary>
      /// Gets the current pins direction. 
      /// Caches the PinInfo.
      /// </summary>
      public PinDirection CurrentDirection
      {
        get
        {
          ValidatePinInfo();
          return PInf.dir;
        }
      }

      #endregion

      #region Misc. methods

      /// <summary>
      /// Gets a pin info structure for the current pin without caching the result.
      /// </summary>
      /// <returns> A Pin Info for the current pin.</returns>
      public PinInfo CurrentPinInfo()
      {
        PinInfo pi;
        int hr = pPins[0].QueryPinInfo(out pi);
        DsError.ThrowExceptionForHR(hr);
        return pi;
      }

      /// <summary>
      /// Gets the current pins filter info. 
      /// </summary>
      /// <returns>A FilterInfo struct for the pin's filter.</returns>
      public FilterInfo CurrentFilterInfo()
      {
        ValidatePinInfo();
        FilterInfo fi;
        // The filter comes from the cached PinInfo and stays owned by the cache; the FilterInfo
        // returned here carries its own graph reference, which the caller must free.
        int hr = PInf.filter.QueryFilterInfo(out fi);
        DsError.ThrowExceptionForHR(hr);
        return fi;
      }

      /// <summary>
      /// Gets the current pins category.
      /// </summary>
      public Guid CurrentPinCategory
      {
        get { return DsUtils.GetPinCategory(pPins[0]); }
      }

      /// <summary>
      /// Test to see if the current pin is connected to anything.
      /// If for some reason an error occures the state is assumed to be unconnected.
      /// </summary>
      public bool IsCurrentPinConnected
      {
        get
        {
          IPin otherPin = null;
          // The HRESULT is ignored; when ConnectedTo fails, otherPin stays null and the pin counts
          // as unconnected.
          pPins[0].ConnectedTo(out otherPin);
          if (otherPin != null)
          {
            // Only the connection test is needed, so the connected pin is released at once; the
            // later null check still works because releasing does not clear the local.
            Marshal.ReleaseComObject(otherPin);
          }

          return null != otherPin;
        }
      }

      /// <summary>
      /// Test the current pins connection saftyly.
      /// </summary>
      public PinConnectedStatus ConnectedStatus
      {
        get
        {
          IPin otherPin = null;
          pPins[0].ConnectedTo(out otherPin);
          if (otherPin != null)
          {
            Marshal.ReleaseComObject(otherPin);
          }

          // As in IsCurrentPinConnected, a failed ConnectedTo call yields Unconnected rather than
          // an exception.
          if (null == otherPin)
          {
            return PinConnectedStatus.Unconnected;
          }
          else
          {
            return PinConnectedStatus.Connected;
          }
        }
      }

      /// <summary>
      /// Get the current pins connection. Returns null if not connected.
      /// </summary>
      public IPin CurrentPinConnectedTo
      {
        get
        {
          IPin other = null;
          // The connected pin is returned unreleased, so the caller owns it and must release it.
          pPins[0].ConnectedTo(out other);
          return other;
        }
      }

      /// <summary>
      /// Get the filter on the other side of the current pins connection. Returns null if not connected.
      /// </summary>
      public IBaseFilter CurrentPinConnectedFilter
      {
        get
        {
          IBaseFilter filter = null;
          IPin other = null;
          PinInfo pinInfo = new PinInfo();

          try
          {
            pPins[0].ConnectedTo(out other);

            if (other != null)
            {
              int hr = other.QueryPinInfo(out pinInfo);
              DsError.ThrowExceptionForHR(hr);

              filter = pinInfo.filter;
              // Ownership of the filter passes to the caller, so it is removed from pinInfo before
              // FreePinInfo runs in the finally block.
              pinInfo.filter = null; // So that wont get freed in the finally block.
            }
          }
          finally
          {
            // This runs even when QueryPinInfo throws; a default PinInfo with a null filter is
            // passed in the not-connected case.
            DsUtils.FreePinInfo(pinInfo);
            if (other != null)
            {
              Marshal.ReleaseComObject(other);
            }
          }

          return filter;
        }
      }

      /// <summary>
      /// Gets the current pins QueryId. If an error occurs a zero length string is returned.
      /// </summary>
      public string CurrentPinQueryId
      {
        get
        {
          int hr;
          string ret;
          // A failed QueryId gives an empty string instead of throwing.
          hr = pPins[0].QueryId(out ret);
          if (hr != 0)
          {
            ret = ""; // ensure zero length
          }
          return ret;
        }
      }

      /// <summary>
      /// Gets a media type enumerator for the current pin. 
      /// </summary>
      /// <returns>A media type enumerator that deals with explicit exception handling.</returns>
      public DsEnumertor.AMMediaTypeEnumerator CurrentAMMediaTypeEnumerator()
      {
        return new DsEnumertor.AMMediaTypeEnumerator(pPins[0]);
      }

      /// <summary>
      /// Gets the media type of the current pins connection as a Vanilla video media type. 
      /// Disconnected pins return null.
      /// </summary>
      public DsVanilla.MediaTypeVideoInfo CurrentConnectionVanillaVideoInfo
      {
        get
        {
          int hr;
          AMMediaType mt = new AMMediaType();

          try
          {
            // Only S_OK counts as connected; an unconnected pin returns an error and the property
            // yields null.
            hr = pPins[0].ConnectionMediaType(mt);

            if (hr == 0)
            {
              // From copies the values into a managed object, so freeing mt in the finally block
              // does not affect the returned value.
              return DsVanilla.MediaTypeVideoInfo.From(mt);
            }
          }
          finally
          {
            // The format block ConnectionMediaType allocated is freed on every path, including
            // when From throws.
            DsUtils.FreeAMMediaType(mt);
          }
          return null;
        }
      }

      /// <summary>
      /// Removes the current pin from existance as far as this class is concerned. 
      /// </summary>
      /// <returns>The current pin if any.</returns>
      public IPin DetachCurrentPin()
      {
        // The caller takes ownership of the pin, and MoveNext or Dispose will no longer release
        // it.
        IPin retVal = pPins[0];
        pPins[0] = null;
        return retVal;
      }

      /// <summary>
      /// Disconnects the current pin if it is connected.
      /// No need to call Disconect on the other side pin, its also been disconnected.
      /// </summary>
      public void DisconnectCurrentPin()
      {
        // Disconnecting one end is enough; the other pin is disconnected as well.
        DsConnect.DisconnectPin(pPins[0]);
      }

      #endregion

      #region IEnumerator<DirectShowLib.IPin> Members

      public IPin Current
      {
        [DebuggerStepThrough]
        get { return pPins[0]; }
      }

      #endregion

      #region IEnumerator Members

      object System.Collections.IEnumerator.Current
      {
        get { return pPins[0]; }
      }

      public bool MoveNext()
      {
        // The pin and its cached info are released before Next overwrites the single reused slot.
        ClearCurrentPin();
        ClearPinInfo();

        // Basic fail safe
        if (++Counter > 1000)
          return false;

        // As with filters, any result other than S_OK, including S_FALSE at the end, stops the
        // enumeration without throwing.
        int hr = ppEnum.Next(1, pPins, IntPtr.Zero);

        if (hr != 0)
          return false;

        return true;
      }

      public void Reset()
      {
        Counter = 0;
        ppEnum.Reset();
      }

      #endregion
    }

    #endregion

    #region AMMediaTypeEnumerator class

    /// <summary>
    /// An enumerator with explicit exception handling that wraps IEnumMediaTypes.   
    /// </summary>
    public class AMMediaTypeEnumerator : System.Collections.Generic.IEnumerator<AMMediaType>
    {
      #region Data

      /// <summary>
      /// The enumerator interface to the set of media types.
      /// </summary>
      private IEnumMediaTypes ppEnum = null;

      /// <summary>
      /// This is a fail safe to abort a potentailly unlimited loop.
      /// </summary>
      private int Counter = 0;

      /// <summary>
      /// A reused array of one that can be passed to IEnumMediaTypes.
      /// </summary>
      private AMMediaType[] pMediaTypes = new AMMediaType[1];

      #endregion

      #region Object lifetime

      /// <summary>
      /// Initializes a new instance of the <see cref="AMMediaTypeEnumerator"/> class.
      /// Gets a media type enumerator for a pin.
      /// </summary>
      /// <param name="pin">The pin to enumerate.</param>
      public AMMediaTypeEnumerator(IPin pin)
      {
        int hr = pin.EnumMediaTypes(out ppEnum);
        DsError.ThrowExceptionForHR(hr);
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="AMMediaTypeEnumerator"/> class.
      /// Wraps a enumerator for media types.
      /// </summary>
      /// <param name="enumMediaTypes"> The enumerator to wrap.</param>
      public AMMediaTypeEnumerator(IEnumMediaTypes enumMediaTypes)
      {
        ppEnum = enumMediaTypes;
      }

      /// <summary>
      /// Releases unmanaged resources and performs other cleanup operations before the
      /// <see cref="AMMediaTypeEnumerator"/> is reclaimed by garbage collection.
      /// </summary>
      ~AMMediaTypeEnumerator()
      {
        Dispose();
      }

      #endregion

      #region Private methods

      /// <summary>
      /// Clears the current media type if any.
      /// </summary>
      private void ClearCurrentMediaType()
      {
        if (null != pMediaTypes[0])
        {
          // Media types are freed with FreeAMMediaType, not ReleaseComObject, because they are
          // marshalled structures with native format memory rather than COM objects.
          DsUtils.FreeAMMediaType(pMediaTypes[0]);
          pMediaTypes[0] = null;
        }
      }
      #endregion

      #region IDisposable

      /// <summary>
      /// Releases the resources used by this instance.
      /// </summary>
      public void Dispose()
      {
        ClearCurrentMediaType();

        if (null != ppEnum)
        {
          Marshal.ReleaseComObject(ppEnum);
          ppEnum = null;
        }
      }
      #endregion

      #region Properties

      /// <summary>
      /// Gets the media type of the current position as a Vanilla video media type. 
      /// If zero media types have been returned null is returned.
      /// </summary>
      public DsVanilla.MediaTypeVideoInfo CurrentVanillaVideoInfo
      {
        get
        {
          if (null != pMediaTypes[0])
          {
            return DsVanilla.MediaTypeVideoInfo.From(pMediaTypes[0]);
          }

          return null;
        }
      }
      #endregion

      #region Misc. methods

      /// <summary>
      /// Removes the current media type from existance as far as this class is concerned. 
      /// </summary>
      /// <returns>The current media type pointer if any.</returns>
      public AMMediaType DetachCurrentMediaType()
      {
        // The caller becomes responsible for freeing the returned media type; otherwise the next
        // MoveNext frees it.
        AMMediaType retVal = pMediaTypes[0];
        pMediaTypes[0] = null;
        return retVal;
      }

      #endregion

      #region IEnumerator<AMMediaType> Members

      public AMMediaType Current
      {
        [DebuggerStepThrough]
        get { return pMediaTypes[0]; }
      }

      #endregion

      #region IEnumerator Members

      object System.Collections.IEnumerator.Current
      {
        get { return pMediaTypes[0]; }
      }

      public bool MoveNext()
      {
        ClearCurrentMediaType();

        // Basic fail safe
        if (++Counter > 1000)
          return false;

        // Any non-zero result, including S_FALSE at the end, ends the enumeration without
        // throwing.
        int hr = ppEnum.Next(1, pMediaTypes, IntPtr.Zero);

        if (hr != 0)
          return false;

        return true;
      }

      public void Reset()
      {
        Counter = 0;
        ppEnum.Reset();
      }
      #endregion

      #region Overrides

      /// <summary>
      /// Returns a System.String that represents the current System.Object.
      /// </summary>
      /// <returns>A System.String that represents the current System.Object.</returns>
      public override string ToString()
      {
        // Current is null before the first MoveNext and after the end or a detach.
        if (Current != null)
        {
          return DsToString.AMMediaTypeToStringFull(Current);
        }

        return "null";
      }

      #endregion
    }
    #endregion
  }
}
