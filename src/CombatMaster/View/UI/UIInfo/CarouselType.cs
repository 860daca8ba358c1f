/*
 * Carousel content kinds, numbered from 0 in declaration order.
 */
namespace CombatMaster.View.UI.UIInfo
{
    public enum CarouselType
    {
        Videos,
        News,
        Tournaments,
        Updates,
        HallOfFame,
        Faq,
        WhatsNew,
        PartnerVideos
    }
}
