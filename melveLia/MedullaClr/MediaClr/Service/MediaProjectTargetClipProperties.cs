using melveLia.MedullaClr.MediaClr;
using System;
using System.Collections.Generic;

namespace melveLia.MedullaClr.MediaClr.Service
{
    /// <summary>
    /// Implementation of IMediaProjectTargetClipProperties
    /// </summary>
    public class MediaProjectTargetClipProperties : IMediaProjectTargetClipProperties, IDisposable
    {
        /// <summary>
        /// Dictionary with key=ClipID and value=TargetClipProperties
        /// </summary>
        private readonly TargetClipDic Clips;

        private TargetClipProperties mDefaultProperties;

        #region ctor/dtor
        /// <summary>
        /// Constructor
        /// </summary>
        public MediaProjectTargetClipProperties()
        {
            this.Clips = new TargetClipDic();
            // A new instance holds no clip entries, so every lookup returns this default until
            // settings are set.
            this.mDefaultProperties = new TargetClipProperties(0);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~MediaProjectTargetClipProperties()
        {
            this.Dispose(false);
        }

        #endregion ctor/dtor

        #region IDisposable Members

        /// <summary>
        /// Dispose object from outside
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // After Dispose(true) the finalizer is suppressed, so Dispose(false) does not run
            // again later.
            GC.SuppressFinalize(this);
        }

        /// <exclude/>
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion IDisposable Members

        #region IMediaProjectTargetClipProperties Members

        /// <summary>
        /// Default properties used for target clips without own properties
        /// </summary>
        public TargetClipProperties DefaultProperties
        {
            get
            {
                return this.mDefaultProperties;
            }
            set
            {
                this.mDefaultProperties = value;
            }
        }

        /// <summary>
        /// Returns the properties of a target clip
        /// </summary>
        /// <param name="clipID">Target Clip ID</param>
        public TargetClipProperties GetTargetClipProperties(Guid clipID)
        {
            // Clips is readonly and never exposed, so it doubles as the lock object; every read
            // and write of the map goes through this lock because a Dictionary is not safe for
            // concurrent writes.
            lock (this.Clips)
            {
                if (!this.Clips.ContainsKey(clipID))
                {
                    return this.DefaultProperties;
                }
                else
                {
                    return Clips[clipID];
                }
            }
        }

        /// <summary>
        /// Returns the properties of a target clip
        /// </summary>
        /// <param name="clipID">Target Clip ID</param>
        public bool TryGetTargetClipProperties(Guid clipID, out TargetClipProperties p)
        {
            lock (this.Clips)
            {
                if (!this.Clips.ContainsKey(clipID))
                {
                    // On a miss, p still receives the shared default while the result is false, so
                    // callers can use p either way and still tell an own entry from the fallback.
                    p = this.DefaultProperties;
                    return false;
                }
                else
                {
                    p = Clips[clipID];
                    return true;
                }
            }
        }
        /// <summary>
        /// Applies properties of a target clip
        /// </summary>
        /// <param name="clipID">Target Clip ID</param>
        public void SetTargetClipProperties(Guid clipID, TargetClipProperties pValue)
        {
            lock (this.Clips)
            {
                // Setting an existing clipID replaces its value instead of throwing on a duplicate
                // key, so the last call wins.
                if (!this.Clips.ContainsKey(clipID))
                {
                    this.Clips.Add(clipID, pValue);
                }
                else
                {
                    this.Clips[clipID] = pValue;
                }
            }
        }
        /// <summary>
        /// Removes properties of a target clip
        /// </summary>
        /// <param name="clipID">Target Clip ID</param>
        public void RemoveTargetClipProperties(Guid clipID)
        {
            lock (this.Clips)
            {
                // Removing an unknown clipID does nothing; afterwards the clip falls back to
                // DefaultProperties.
                if (this.Clips.ContainsKey(clipID))
                {
                    this.Clips.Remove(clipID);
                }
            }
        }
        #endregion IMediaProjectTargetClipProperties Members

        /// <summary>
        /// Dictionary with key=ClipID and value=TargetClipProperties
        /// </summary>
        private class TargetClipDic : Dictionary<Guid, TargetClipProperties>
        {
        }
    }
}
