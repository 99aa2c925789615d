/*
 * Page orientation a format asks for when printed.
 */
namespace pelvimex.dvdcover.core
{
    public enum PageOrientation
    {
        Landscape,
        Portrait
    }
}
