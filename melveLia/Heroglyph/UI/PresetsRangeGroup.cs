/*
 * Fills a Krypton image-select group collection from a genome value tree that describes presets.
 * MakePresets clears the groups, takes an image provider when an "images" key names a file, and
 * then reads one of three layouts. Under "groups" it builds titled groups of items. Under "items"
 * it puts the items in one untitled group. Under "presets" it builds one untitled group holding
 * one untitled range. The Builder carries the current group, range and running image index through
 * the nested readers. Each preset id is registered with the provider and takes the next index, so
 * every range maps to a contiguous span of images.
 */
using melveLia.UI;
using melveLia.UI.Tracking;
using ComponentFactory.Krypton.Toolkit;
using melveLiaIntuiUiV1;
using System;

namespace melveLia.Heroglyph.UI
{
    public static class PresetsRangeGroup
    {
        /// <summary>
        /// Carries the state shared by the nested readers: the group and range being filled and the
        /// running image index. Dispose does nothing.
        /// </summary>
        private class Builder : IDisposable
        {
            /// <summary>
            /// Counts presets across all groups and ranges and is never reset, so each preset gets
            /// its own image index.
            /// </summary>
            private int mImageListIndex;
            private PresetImageProvider mImageProvider;
            private KryptonImageSelectRangeGroupCollection mGroups;
            private KryptonImageSelectRangeGroup mGroup;
            private KryptonImageSelectRange mRange;

            public Builder(KryptonImageSelectRangeGroupCollection groups, PresetImageProvider imageProvider)
            {
                mGroups = groups;
                mImageProvider = imageProvider;
            }

            public void Dispose()
            {

            }
            public KryptonImageSelectRangeGroup Group
            {
                get { return mGroup; }
                set { mGroup = value; }
            }

            public KryptonImageSelectRange Range
            {
                get { return mRange; }
                set { mRange = value; }
            }

            public int ImageListIndex
            {
                get { return mImageListIndex; }
                set { mImageListIndex = value; }
            }

            public PresetImageProvider ImageProvider
            {
                get { return mImageProvider; }
                set { mImageProvider = value; }
            }

            public KryptonImageSelectRangeGroupCollection Groups
            {
                get { return mGroups; }
            }

        }

        /// <summary>
        /// Returns true also when value is null or has none of the three keys, leaving groups
        /// empty. The keys are checked in the order groups, items, presets, so only the first one
        /// present is used.
        /// </summary>
        public static bool MakePresets(WindowManager wm,
                                       melveLiaIntuiUiV1.IGenomeValue value,
                                       KryptonImageSelectRangeGroupCollection groups,
                                       out PresetImageProvider imageProvider)
        {
            imageProvider = null;
            try
            {
                groups.Clear();

                if (value != null)
                {
                    if (value.Exists("images"))
                    {
                        var fileName = value.ReadString("images");
                        imageProvider = wm.PresetImageProvider(fileName);
                    }

                    using (Builder builder = new Builder(groups, imageProvider))
                    {
                        if (value.Exists("groups"))
                        {
                            ReadGroups(builder, value);
                        }
                        else if (value.Exists("items"))
                        {
                            ReadItems(builder, value);
                        }
                        else if (value.Exists("presets"))
                        {
                            ReadPresets(builder, value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the error is reported first, then the partly built groups and the
                // image provider are discarded.
                WindowManager.HandleError(ex);
                groups.Clear();
                imageProvider = null;
                return false;
            }
            return true;
        }

        public static bool MakePresets(WindowManager wm,
                                       EnumValues value,
                                       KryptonImageSelectRangeGroupCollection groups,
                                       out PresetImageProvider imageProvider)
        {
            // Looks the genome value up by enum in the application's values and builds from it.
            return MakePresets(wm, wm.ValuesApplication[value], groups, out imageProvider);
        }

        /// <summary>
        /// Walks the entries under "presets", treating the returned value as a cursor: Begin moves
        /// to the first entry and Next to the following one. Each entry's id is registered with the
        /// image provider, if there is one, and advances the index by one. The cursor is disposed
        /// even if reading fails. A missing "presets" directory only logs a warning and adds no
        /// index.
        /// </summary>
        private static void MakePresets(Builder builder, melveLiaIntuiUiV1.IGenomeValue value)
        {
            if (value.IsDir("presets"))
            {
                var preset = value.GetValue("presets");
                if (preset != null)
                {
                    try
                    {
                        if (preset.Begin())
                        {
                            do
                            {
                                string name = preset.ReadString("id");

                                if (builder.ImageProvider != null)
                                    builder.ImageProvider.AddID(name);

                                builder.ImageListIndex++;

                            }
                            while (preset.Next());
                        }
                    }
                    finally
                    {
                        preset.Dispose();
                    }
                }
            }
            else
            {
                Protocol.TrackingWarn("no Dir 'presets'");
            }
        }

        private static void MakeItems(Builder builder, melveLiaIntuiUiV1.IGenomeValue value)
        {
            if (value.IsDir("items"))
            {
                var item = value.GetValue("items");
                if (item != null)
                {
                    try
                    {
                        if (item.Begin())
                        {
                            do
                            {
                                // Each item becomes one range. The item cursor itself is passed
                                // on, so MakePresets reads the presets of the current item.
                                KryptonImageSelectRange range = new KryptonImageSelectRange();

                                string title = item.ReadString("title");
                                range.Heading = title;

                                builder.Range = range;
                                range.ImageIndexStart = builder.ImageListIndex;

                                MakePresets(builder, item);

                                // The range covers the indices its presets consumed: starting at 5
                                // with three presets gives 5 to 7. With no presets the end is one
                                // below the start, which is an empty range.
                                range.ImageIndexEnd = builder.ImageListIndex - 1;

                                builder.Group.Items.Add(range);

                                builder.Range = null;

                            }
                            while (item.Next());
                        }
                    }
                    finally
                    {
                        item.Dispose();
                    }
                }
            }
            else
            {
                Protocol.TrackingWarn("no Dir 'items'");
            }
        }

        /// <summary>
        /// Each entry under "groups" becomes a titled group whose items are read from that entry,
        /// and the group is added only after its items are built. Unlike the other readers there is
        /// no IsDir check; only a null value triggers the warning.
        /// </summary>
        private static void ReadGroups(Builder builder, melveLiaIntuiUiV1.IGenomeValue value)
        {
            var groups = value.GetValue("groups");
            if (groups != null)
            {
                try
                {
                    if (groups.Begin())
                    {
                        do
                        {
                            string title = groups.ReadString("title");

                            var group = new KryptonImageSelectRangeGroup();
                            group.Heading = title;
                            builder.Group = group;

                            MakeItems(builder, groups);

                            builder.Group = null;
                            builder.Groups.Add(group);

                        }
                        while (groups.Next());
                    }
                }
                finally
                {
                    groups.Dispose();
                }
            }
            else
            {
                Protocol.TrackingWarn("no Dir 'groups'");
            }
        }

        /// <summary>
        /// Puts all items in one untitled group.
        /// </summary>
        private static void ReadItems(Builder builder, melveLiaIntuiUiV1.IGenomeValue value)
        {

            var group = new KryptonImageSelectRangeGroup();
            group.Heading = "";

            builder.Group = group;

            MakeItems(builder, value);

            builder.Group = null;
            builder.Groups.Add(group);

        }

        /// <summary>
        /// Puts all presets in one untitled group holding a single untitled range that spans their
        /// indices.
        /// </summary>
        private static void ReadPresets(Builder builder, melveLiaIntuiUiV1.IGenomeValue value)
        {
            var group = new KryptonImageSelectRangeGroup();
            group.Heading = "";
            builder.Group = group;

            var range = new KryptonImageSelectRange();
            range.Heading = "";
            builder.Range = range;

            range.ImageIndexStart = builder.ImageListIndex;

            MakePresets(builder, value);

            range.ImageIndexEnd = builder.ImageListIndex - 1;

            builder.Group.Items.Add(range);

            builder.Range = null;
            builder.Group = null;
            builder.Groups.Add(group);
        }

    }
}
