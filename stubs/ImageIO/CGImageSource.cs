// Stands in for Xamarin.iOS' ImageIO namespace on a plain .NET host (imported by the project, no
// member called).
namespace ImageIO
{
	public class CGImageSource
	{
	}
}
