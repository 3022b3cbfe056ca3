/*
 * Contract for a container of timeline tracks. It exposes the track collection and a settable
 * caret track, plus events for whole-collection changes, caret changes, and per-track additions,
 * removals and property changes that carry TimelineTrackBinEventArgs.
 */
using System;
using melveLia.pSystemClr.ContainerClr;
using melveLia.MedullaMediaClr.vfx.Kryptonia;
using melveLia.MedullaMediaClrFormControls.Controls;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;

namespace melveLia.VidInpaintUI.Timeline
{    
    public interface ITimelineTrackBin
    {
        event EventHandler BinTracksChanged;
        event EventHandler CaretTrackChanged;
        event EventHandler<TimelineTrackBinEventArgs> TrackPropertyChanged;
        event EventHandler<TimelineTrackBinEventArgs> BinTrackAdded;
        event EventHandler<TimelineTrackBinEventArgs> BinTrackRemoved;
        ITrackCollection BinTracks { get; }
        Track CaretTrack { get; set; }
    }      
}
