using System.Collections.Generic;
using UnityEngine;
namespace CombatMaster.View.Battle{
public class PistolStockAttachmentView:AttachmentView{
[SerializeField]
bool _attachToBarrel;

public PistolStockAttachmentView(){}

void Start(){}
}
public class ReceiverAttachmentView:AttachmentView{
[SerializeField]
List<Renderer>_renderers;
public override void CacheLoDsAndMaterials(){}
public ReceiverAttachmentView():base(){}
}}
