// The namespace that CLevelUILabelSetter imports; none of its types is used here.
namespace BoardObjectsComponent { }
