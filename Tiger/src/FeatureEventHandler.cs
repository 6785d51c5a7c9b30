namespace Tiger
{
	/// <summary>
	/// Handles CtlFeature's FeatureEvent ("update", "configupdate").
	/// </summary>
	public delegate void FeatureEventHandler(object sender, FeatureEventArgs e);
}
