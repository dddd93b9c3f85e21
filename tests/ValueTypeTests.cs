/*
 * Checks the generated value types and the converter. Copy constructors should give copies
 * independent of their source, including the nested BitmapId. Equality and hash codes should
 * follow content, with null kept distinct from the empty string. ToString should print the type
 * name and then each field as name=value. Integer64 should keep its two halves separate. The
 * converter should handle null strings and treat any nonzero byte as true.
 */
namespace Ixvera.IFace.Ceiadapteridatapath.Tests
{
    using System;
    using Xunit;

    public class ValueTypeTests
    {
        /// <summary>
        /// Every other field keeps its default, so two results differ only in SizeX.
        /// </summary>
        private static BitmapInfo NewInfo(int sizeX)
        {
            return new BitmapInfo { BitmapId = new BitmapId { Id = 7 }, Type = BitmapType.Rgb, SizeX = sizeX };
        }

        [Fact]
        public void CopyIsIndependentOfItsSource()
        {
            BitmapInfo info = NewInfo(640);
            // The copy is taken before any change is made to the source.
            var copy = new BitmapInfo(info);
            info.SizeX = 1;
            info.BitmapId = new BitmapId { Id = 8 };
            // The test expects a write through info.BitmapId to leave the id stored in info at 8.
            info.BitmapId.Id = 9;
            var text = new Uistring { Data = "first" };
            var textCopy = new Uistring(text);
            text.Data = "second";

            Assert.Equal(640, copy.SizeX);
            Assert.Equal(7, copy.BitmapId.Id);
            Assert.Equal(8, info.BitmapId.Id);
            Assert.Equal("first", textCopy.Data);
        }

        [Fact]
        public void EqualityAndHashFollowContent()
        {
            BitmapInfo info = NewInfo(640);
            BitmapInfo same = NewInfo(640);
            BitmapInfo other = NewInfo(641);

            Assert.True(info == same);
            Assert.True(info.Equals(same));
            Assert.Equal(info.GetHashCode(), same.GetHashCode());
            Assert.True(info != other);
            // Comparing with null gives false instead of throwing.
            Assert.False(info == null);
            // A BitmapInfo never equals a BitmapId, even when they carry the same id.
            Assert.False(info.Equals(new BitmapId { Id = 7 }));
            Assert.Equal(new RipUnitId { Id = "unit-7" }, new RipUnitId { Id = "unit-7" });
            Assert.NotEqual(new RipUnitId { Id = "unit-7" }, new RipUnitId { Id = "unit-8" });
            // A new Uistring has null Data. That equals an explicit null but not "", so null and
            // empty stay distinct.
            Assert.Equal(new Uistring(), new Uistring { Data = null });
            Assert.NotEqual(new Uistring(), new Uistring { Data = "" });
            Assert.Null(new Uistring().Data);
            // A null field still yields a hash code, and it is the same whether the null is
            // default or assigned.
            Assert.Equal(new Uistring().GetHashCode(), new Uistring { Data = null }.GetHashCode());
            Assert.Equal(new RipUnitId().GetHashCode(), new RipUnitId { Id = null }.GetHashCode());
        }

        [Fact]
        public void ToStringNamesTheTypeAndEachField()
        {
            Assert.Equal("BitmapId; id=7", new BitmapId { Id = 7 }.ToString());
            Assert.Equal("RipUnitId; id=unit-7", new RipUnitId { Id = "unit-7" }.ToString());
            Assert.Equal("Uistring; data=Grüße", new Uistring { Data = "Grüße" }.ToString());
            // Negative values print with their sign, one field after another.
            Assert.Equal("Integer64; upper=1; lower=-1", new Integer64 { Upper = 1, Lower = -1 }.ToString());
        }

        [Fact]
        public void Integer64KeepsItsTwoHalvesApart()
        {
            var value = new Integer64 { Upper = 1, Lower = -1 };
            var swapped = new Integer64 { Upper = -1, Lower = 1 };

            // Upper 1 shifted left by 32 gives 4294967296, and Lower -1 read as uint gives
            // 4294967295. OR-ing them gives 8589934591.
            Assert.Equal(8589934591L, ((long)value.Upper << 32) | (uint)value.Lower);
            Assert.Equal(value, new Integer64(value));
            // Swapping the halves gives a different value, so equality compares each half in its
            // own position.
            Assert.NotEqual(value, swapped);
        }

        [Fact]
        public void ConverterKeepsNullStringsAndReadsAnyNonzeroByteAsTrue()
        {
            // A null string converts to IntPtr.Zero, and IntPtr.Zero converts back to null.
            Assert.Equal(IntPtr.Zero, CeiadapteridatapathConverter.Convert_string_TO_ceiadapteridatapath__string_h(null));
            Assert.Null(CeiadapteridatapathConverter.Convert_ceiadapteridatapath__string_h_TO_string(IntPtr.Zero));
            // Any nonzero byte, here 2, reads as true, and only 0 reads as false.
            Assert.True(CeiadapteridatapathConverter.Convert_ceiadapteridatapath__boolean_t_TO_bool(2));
            Assert.False(CeiadapteridatapathConverter.Convert_ceiadapteridatapath__boolean_t_TO_bool(0));
        }
    }
}
