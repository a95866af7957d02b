// Stand-in for the FastColoredTextBox sample's form Tester.AutocompleteSample2: it only carries the image list resource.
// GUICodeBox.cs uses typeof(Tester.AutocompleteSample2) for a ComponentResourceManager that reads "imageList1.ImageStream";
// the resource Tester.AutocompleteSample2.resources is generated at build time by ImageListResource.targets.
namespace Tester
{
    public class AutocompleteSample2
    {
    }
}
