/*
 * Supplies the loader's fb as an IOSFacebook component from FBComponentFactory, adding one if
 * absent.
 */
using FB;
					
namespace Facebook
{
	public class IOSFacebookLoader : CompiledFacebookLoader
	{
		protected override IFacebook fb
		{
			get
			{
				return FBComponentFactory.GetComponent<IOSFacebook>(IfNotExist.AddNew);
			}
		}
	}
}
