/*
 * Task that unpacks compressed smart-object bytes with SmartObjectPacker and exposes the outcome
 * in Result, which stays null until Action has run. The cancellation token only reaches the base
 * class.
 */
using System;
using Utils;

namespace Renranix
{
    class SmartObjectDecompressionTask : TaskBase
    {
        //Input
        private readonly byte[] compressedData;

        //Output
        public SmartObject.SmartObjectSerializedData Result { get; private set; }

        public SmartObjectDecompressionTask(byte[] compressedData, global::Utils.CancellationToken cancellationToken)
            : base(cancellationToken)
        {
            this.compressedData = compressedData;
        }

        protected override void Action(global::Utils.CancellationToken cancellationToken)
        {
            Result = SmartObject.SmartObjectPacker.UnPackModel(compressedData);
        }
    }
}
