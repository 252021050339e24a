namespace com.priravo.vote
{
    using com.priravo.net;

    /// <summary>
    /// Protocol 700, a vote at the table. Sent: the vote type and my tag (0 disagree, 1 agree).
    /// Received: the vote with everyone who takes part and the tags given so far.
    /// </summary>
    public class MsgVote : AbstratMessage
    {
        public string voteInfo;
        public double endTimePoint;
        public int[] allVotePlayers;
        /// <summary>Parallel to playerVotes: who has voted, and how.</summary>
        public int[] votePlayers;
        public int[] playerVotes;

        private int voteType;
        private int voteTag;

        public MsgVote()
        {
            base.protocalCode = GameProtocolCode.VOTE;
        }

        public MsgVote(int voteType, int voteTag) : this()
        {
            this.voteType = voteType;
            this.voteTag = voteTag;
        }

        public int getVoteType()
        {
            return voteType;
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(voteType);
            buf.WriteInt(voteTag);
            return buf.ToArray();
        }

        public override void read(ByteBufferV0 buf)
        {
            this.voteType = buf.ReadInt();
            this.voteInfo = base.readString(buf);
            this.endTimePoint = buf.ReadDouble();
            this.allVotePlayers = base.readIntArray(buf);
            this.votePlayers = base.readIntArray(buf);
            this.playerVotes = base.readIntArray(buf);
        }
    }
}
