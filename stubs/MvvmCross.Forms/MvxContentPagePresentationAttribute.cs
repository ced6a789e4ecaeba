// Stand-in for the MvvmCross page presentation attribute: NoHistory asks the navigation to let
// the page take the place of the one it was opened from.
using System;

namespace MvvmCross.Forms.Presenters.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MvxContentPagePresentationAttribute : Attribute
    {
        public bool NoHistory { get; set; }
    }
}
