namespace Tortebex.Lormenia
{
	/// <summary>
	/// Typed counterpart of ICloneable.
	/// </summary>
	public interface ILormeniaCloneable<T>
	{
		T Clone();
	}
}
