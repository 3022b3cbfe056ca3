// Stand-in for the titling engine's IntuiUi type library (melveLiaIntuiUiV1): the settings tree
// (genome values) and the notify interfaces the Heroglyph UI calls. The tree is kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace melveLiaIntuiUiV1
{
    /// <summary>The engine's own dispose interface for objects it holds.</summary>
    public interface IDisposable
    {
        void Dispose();
    }

    /// <summary>A named trigger the engine calls back.</summary>
    public interface INotify
    {
        void Invoke(string trigger);
        string name { get; }
    }

    /// <summary>The store a genome value belongs to.</summary>
    public interface IGenomeBase
    {
        IGenomeValue MakeValue();
    }

    /// <summary>
    /// A node of the settings tree. Names are paths ("a/b"); "." makes a new unnamed child and
    /// ">#" is the last child. After Begin() the node reads and writes through the child its
    /// iterator is on, until Next() passes the last one.
    /// </summary>
    public interface IGenomeValue : System.IDisposable
    {
        bool Begin();
        int Count { get; }
        bool Directory { get; }
        bool Exists(string name);
        IntPtr GIterator { get; }
        IGenomeBase GetBase { get; }
        IGenomeValue GetValue(string name);
        bool IsDir(string name);
        void MakeAnonymous(string name);
        void MakeDir(string name);
        bool Next();
        double ReadFloat(string name);
        int ReadInt32(string name);
        string ReadString(string name);
        void Remove(string name);
        void SetFloat(string name, double value);
        void SetInt32(string name, int value);
        void SetString(string name, string value);
        string name { get; }
    }

    /// <summary>An in-memory genome store: MakeValue gives a new empty root.</summary>
    public class GenomeBase : IGenomeBase
    {
        public IGenomeValue MakeValue()
        {
            return new GenomeValue(this, new GenomeNode(""));
        }
    }

    internal class GenomeNode
    {
        public string Name;
        public bool Dir;
        public object Value;
        public readonly List<GenomeNode> Children = new List<GenomeNode>();

        public GenomeNode(string name) { Name = name; }

        public GenomeNode Child(string name)
        {
            if (name == ">#")
                return Children.Count > 0 ? Children[Children.Count - 1] : null;
            return Children.Find(c => c.Name == name);
        }
    }

    /// <summary>A handle on one node of the in-memory tree, with its own iterator.</summary>
    public class GenomeValue : IGenomeValue
    {
        readonly GenomeBase mBase;
        readonly GenomeNode mNode;
        int mIterator = -1;

        internal GenomeValue(GenomeBase store, GenomeNode node)
        {
            mBase = store;
            mNode = node;
        }

        GenomeNode Current
        {
            get { return mIterator >= 0 && mIterator < mNode.Children.Count ? mNode.Children[mIterator] : mNode; }
        }

        GenomeNode Find(string path)
        {
            GenomeNode n = Current;
            foreach (string part in (path ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)) {
                n = n.Child(part);
                if (n == null) return null;
            }
            return n;
        }

        GenomeNode Make(string path, bool dir)
        {
            GenomeNode n = Current;
            foreach (string part in (path ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)) {
                n.Dir = true;
                GenomeNode c = part == "." ? null : n.Child(part);
                if (c == null) {
                    c = new GenomeNode(part == "." ? "" : part);
                    n.Children.Add(c);
                }
                n = c;
            }
            if (dir) n.Dir = true;
            return n;
        }

        public bool Begin()
        {
            mIterator = 0;
            return mNode.Children.Count > 0;
        }

        public bool Next()
        {
            mIterator++;
            return mIterator < mNode.Children.Count;
        }

        public int Count { get { return mNode.Children.Count; } }
        public bool Directory { get { return mNode.Dir; } }
        public IntPtr GIterator { get { return new IntPtr(mIterator); } }
        public IGenomeBase GetBase { get { return mBase; } }
        public string name { get { return mNode.Name; } }

        public bool Exists(string name) { return Find(name) != null; }

        public bool IsDir(string name)
        {
            GenomeNode n = Find(name);
            return n != null && n.Dir;
        }

        public IGenomeValue GetValue(string name)
        {
            GenomeNode n = Find(name);
            return n == null ? null : new GenomeValue(mBase, n);
        }

        public void MakeAnonymous(string name) { Make(name, true); }
        public void MakeDir(string name) { Make(name, true); }

        public void Remove(string name)
        {
            int cut = (name ?? "").LastIndexOf('/');
            GenomeNode parent = cut < 0 ? Current : Find(name.Substring(0, cut));
            GenomeNode n = Find(name);
            if (parent != null && n != null) parent.Children.Remove(n);
        }

        public double ReadFloat(string name)
        {
            GenomeNode n = Find(name);
            return n == null || n.Value == null ? 0.0 : Convert.ToDouble(n.Value, CultureInfo.InvariantCulture);
        }

        public int ReadInt32(string name)
        {
            GenomeNode n = Find(name);
            return n == null || n.Value == null ? 0 : Convert.ToInt32(n.Value, CultureInfo.InvariantCulture);
        }

        public string ReadString(string name)
        {
            GenomeNode n = Find(name);
            return n == null || n.Value == null ? "" : Convert.ToString(n.Value, CultureInfo.InvariantCulture);
        }

        public void SetFloat(string name, double value) { Make(name, false).Value = value; }
        public void SetInt32(string name, int value) { Make(name, false).Value = value; }
        public void SetString(string name, string value) { Make(name, false).Value = value; }

        public void Dispose() { }
    }
}

namespace melveLiaIntuiUiV1
{
    /// <summary>Hands out an image value provider for a named source (a preset, a project).</summary>
    public interface IImageProvider : System.IDisposable
    {
        IImageValueProvider ImageValueProviderFromName(string name);
    }

    /// <summary>A window of the engine hosted in a control's window.</summary>
    public interface IWin32Control : System.IDisposable
    {
        void CreateHwnd(IntPtr parent);
        void DeleteHwnd();
        IntPtr GetHwnd();
        void SetSize(int width, int height);
        int WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);
    }

    /// <summary>The renderer's previews: there is no renderer here, so no source has pictures.</summary>
    public class ImageProvider : IImageProvider
    {
        public IImageValueProvider ImageValueProviderFromName(string name)
        {
            return null;
        }

        public void Dispose()
        {
        }
    }
}

namespace melveLiaIntuiUiV1
{
    /// <summary>The engine's application: it makes the engine's own windows by name.</summary>
    public interface IApplication
    {
        IWin32Control MakeWin32Control(string name);
    }

    /// <summary>The renderer's application stand-in: there is no renderer here, so it makes no windows.</summary>
    public class EngineApplication : IApplication
    {
        public IWin32Control MakeWin32Control(string name)
        {
            return null;
        }
    }
}
