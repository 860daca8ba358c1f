/*
 * Attachment views: one moves under an enclosing view's barrel joint at start, the other caches
 * materials only from its serialized renderer list.
 */
using System.Collections.Generic;
using CombatMaster.GDI;
using UnityEngine;
namespace CombatMaster.View.Battle{
public class PistolStockAttachmentView:AttachmentView{
[SerializeField]
bool _attachToBarrel;

public PistolStockAttachmentView(){}

void Start(){
// Search begins at the parent, so this view never finds itself.
var owner=transform.parent!=null?transform.parent.GetComponentInParent<AttachmentView>():null;
// Passing false keeps local position and rotation, so the stock lines up with the joint.
if(_attachToBarrel&&owner!=null)transform.SetParent(owner.GetCachedJoint(default,WeaponInfo.BarrelJointName),false);
}
}
public class ReceiverAttachmentView:AttachmentView{
[SerializeField]
List<Renderer>_renderers;
public override void CacheLoDsAndMaterials(){CacheMaterials(_renderers);}
public ReceiverAttachmentView():base(){}
}}
