/*
 * Checks that picking an animated face on another seat's panel sends message 223 and spawns the
 * face at that seat. The face prefabs and one fly prefab are built by hand. The target panel is
 * placed at x = 300 so the position of the spawned clone can be checked.
 */
using Example;
using GameServer;
using Tests.Harness;
using UnityEngine;
using Xunit;
using static Tests.Table.TableTests;

namespace Tests.Table
{
    public class TableFaceTests
    {
        [Fact]
        public void AnimatedFaceFliesFromMySeatToTheTarget()
        {
            Servers servers = AtTable();
            AnimFaceContraler faces = Add<AnimFaceContraler>("Faces");
            faces.faceList = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                faces.faceList[i] = new GameObject("Face" + (i + 1));
                faces.faceList[i].SetActive(false);
            }
            // Fly5 is the only fly face supplied, yet the test expects no Fly5 clone; Face5
            // appears at the target instead.
            faces.flyFaceList = new[] { new GameObject("Fly5") };
            AnimFaceSelectPanel target = Add<AnimFaceSelectPanel>("Seat1Faces");
            LoginScene.Set(target, "seatTotal", 4);
            LoginScene.Set(target, "seatDisplayIndex", 1);
            LoginScene.Set(target, "pos", target.GetComponent<RectTransform>());
            // The target's x of 300 is the value the Face5 clone must end up at, within one
            // decimal place.
            target.transform.position = new Vector3(300, 0, 0);
            AnimFaceSelectPanel mine = Add<AnimFaceSelectPanel>("Seat0Faces");
            LoginScene.Set(mine, "seatTotal", 4);
            LoginScene.Set(mine, "pos", mine.GetComponent<RectTransform>());
            App.Run(null, 2);

            // Choosing face 5 on seat 1's panel must send my seat 0, target seat 1 and face 5, in
            // that order.
            target.selectFace(5);
            MessageReader sent = servers.Game.WaitFor(223).Reader();
            Assert.Equal(new[] { 0, 1, 5 }, new[] { sent.ReadInt(), sent.ReadInt(), sent.ReadInt() });
            Assert.True(App.Run(() => faces.transform.Find("Face5(Clone)") != null));
            Assert.Equal(300f, faces.transform.Find("Face5(Clone)").position.x, 1);
            Assert.Null(faces.transform.Find("Fly5(Clone)"));
        }
    }
}
