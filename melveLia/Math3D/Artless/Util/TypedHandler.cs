namespace melveLia.Math3D.Artless.Util {

	/*
	* ... ein typsicherer Event-Handler
	*/
	public delegate void TypedHandler<T>(object sender, TypedCollectionEventArgs<T> e) where T:class;
}
