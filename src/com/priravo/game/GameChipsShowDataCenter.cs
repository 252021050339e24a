/*
 * Singleton store of chip-display messages keyed by their id; after the base change handling for
 * an id, the entry is looked up again and, if present, its seat index and id go to onSeatDataAdd.
 */
using UnityEngine;
using com.priravo.utils;
using com.priravo.game.message;

namespace com.priravo.game {
    public class GameChipsShowDataCenter : CallBackAbleDataCenter<MsgGameChipsShow> {

        public static GameChipsShowDataCenter instance = new GameChipsShowDataCenter();

        public OnInt2Event onSeatDataAdd;

        public void addData(MsgGameChipsShow msg) {
            // Null messages are dropped here rather than stored.
            if (msg != null) {
                this.addData(msg.id,msg);
            }
        }

        protected override void _onDataChange(int id) {
            base._onDataChange(id);
            MsgGameChipsShow data = this.getData(id);
            if (data != null) {
                if (this.onSeatDataAdd != null) {
                    this.onSeatDataAdd(data.seatIndex, data.id);
                }
            }
        }

    }
    
}
