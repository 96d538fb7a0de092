/*
 * Serializable record that pairs a panel name with its GameObject and adds hide-on-switch and
 * position settings. The constructor sets only the name and the object.
 */
using System;
using UnityEngine;

namespace Midelio
{
	[Serializable]
	public class Panel
	{

		public BFKPanelName Name;
		public GameObject PanelGO;
		public bool ShouldHideWhenShowingOtherPanel;
		public bool GlobalPosition;
		public Vector3 Position;

		public Panel(BFKPanelName name, GameObject panelGo)
		{
			Name = name;
			PanelGO = panelGo;
		}
	}
}
