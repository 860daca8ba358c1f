/*
 * Attachment view whose LoD and material caching only calls the base implementation.
 */
namespace CombatMaster.View.Battle
{
	
	public class MagazineAttachmentView : AttachmentView
	{

		public override void CacheLoDsAndMaterials()
		{
			base.CacheLoDsAndMaterials();
		}
	}
}
