/*
 * Wraps a native value serializer and moves ValueSet data between byte arrays, files, COM objects
 * and serializers. Byte input is turned into a stream by StreamFromBytes before loading. Output is
 * taken as a COM object by SaveToObject and then converted with ToBytes. Loading a value set goes
 * from bytes or an object to a serialization, and from there into a fresh ValueSetObject that
 * deserializes from it.
 */
using System;

namespace melveLia.MedullaClr;

public unsafe partial class MedullaSerialization : IDisposable
{
    internal melveLia.Medulla.IValueSerializer* mValueSerializer;

    public MedullaSerialization()
    {
        mValueSerializer = null;
    }

    public static MedullaSerialization BinaryLoadFromObject(byte[] data)
    {
        return BinaryLoadFromObject(StreamFromBytes(data));
    }

    public static ValueSet LoadValueSet(byte[] data)
    {
        return LoadValueSet(StreamFromBytes(data));
    }

    public static ValueSet LoadValueSet(ComObject obj)
    {
        if (obj == null)
            throw new ArgumentNullException("obj");

        var disposable = BinaryLoadFromObject(obj);
        var valueSetObject = new ValueSetObject();
        // The value set is created with no modified service and then filled by DeserializeValue
        // from the loaded serialization.
        valueSetObject.Create((IModifiedServiceClr?)null);
        valueSetObject.DeserializeValue(disposable);

        return valueSetObject;
    }

    public byte[] SaveToBytes()
    {
        var b = ToBytes(SaveToObject());
        GC.KeepAlive(this);

        return b;
    }

    /// <summary>
    /// Writes what was serialized to the file.
    /// </summary>
    public void SaveFile(string fileName)
    {
        System.IO.File.WriteAllBytes(fileName, SaveToBytes());
    }

    public static ComObject SaveValueSetAsObject(ValueSet vs)
    {
        if (vs == null)
            throw new ArgumentNullException("vs");

        // The value set writes into the binary writer, and CommitFinished runs before SaveToObject
        // reads the result.
        var disposable = CreateBinaryWriter();
        vs.SerializeValue(disposable);
        disposable.CommitFinished();

        return disposable.SaveToObject();
    }

    public static byte[] SaveValueSetAsBytes(ValueSet vs)
    {
        return ToBytes(SaveValueSetAsObject(vs));
    }

    /// <summary>
    /// Throws ArgumentNullException with no parameter name when no serializer pointer is held;
    /// otherwise it wraps the raw pointer in a new ComObject.
    /// </summary>
    public ComObject ObtainSerializer()
    {
        var ptr = mValueSerializer;
        if (ptr == null)
            throw new ArgumentNullException();

        var num = new IntPtr(ptr);
        var result = new ComObject(num);
        GC.KeepAlive(this);
        return result;
    }

    public ValueSetObject ObtainMetas()
    {
        return new ValueSetObject(ObtainMetaObject());
    }

    public ValueSetObject ObtainElements()
    {
        return new ValueSetObject(ObtainElementObject());
    }

    /// <summary>
    /// Throwing counterpart of OpenIfExist: a false result becomes a general Exception.
    /// </summary>
    public void Open(MedullaSerialization parent, Guid pageID)
    {
        if (!OpenIfExist(parent, pageID))
            throw new Exception("MedullaSerialization: Could not find SerializationCmd_Page");
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
            DisposeManaged();
        else
            DisposeNative();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

    ~MedullaSerialization()
    {
        Dispose(false);
    }
}
