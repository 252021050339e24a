/*
 * Adds nothing to MyMaJiangUI and only gives its behaviour a separate component type.
 */
using UnityEngine;
using com.priravo.game.poker.ui;
using com.priravo.game.poker.core;

namespace com.priravo.game.majiang.ui
{
	public class MyMaJiangUIKouDianDian : MyMaJiangUI
	{

	}
}
