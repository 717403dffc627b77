using System;
using Snail;
using Snail.Registr;
using Xunit;

namespace Program.Tests.Snail
{
    public class ReflectionTests
    {
        /// <summary>
        /// Clone() used at the end of the first test comes through Disposable; Booking declares
        /// none itself.
        /// </summary>
        public class Booking : Disposable
        {
            public string Room { get; set; }
            public DayOfWeek Day { get; set; }
            /// <summary>
            /// Summary is read-only, so it can only be steered through Room and Day: setting Room
            /// to "8302" makes it "8302/Friday".
            /// </summary>
            public string Summary { get { return Room + "/" + Day; } }
            public string Describe(string guest, int nights) { return guest + " " + Room + " " + nights; }
            public Charge[] Charges { get; set; }
        }

        public class Charge
        {
            public decimal Amount { get; set; }
        }

        [Fact]
        public void MethodsPropertiesCObjectActivatorAndClone()
        {
            var booking = new Booking { Room = "8301", Day = DayOfWeek.Friday, Charges = new[] { new Charge { Amount = 288m } } };
            Assert.NotNull(Universal.GetMethod(typeof(Booking), "Describe", new[] { typeof(string), typeof(int) }));
            Assert.Equal("张三 8301 2", Universal.InvokeMethod<string>(booking, "Describe", "张三", 2));
            Universal.SetPropertyValue(booking, "Room", "8302");
            Assert.Equal("8302/Friday", Universal.GetPropertyValue<string>(booking, "Summary"));

            // AssemblyName is given a full file path here and a bare file name in the
            // StringBuilder case below; both must let Create find the type by full name.
            var entrance = new Entrance { AssemblyName = typeof(Booking).Assembly.Location };
            CObject wrapped = entrance.Create(typeof(Booking).FullName);
            Assert.Equal(typeof(Booking), wrapped.Type);
            wrapped.SetP("Room", "9901");
            Assert.Equal("9901", wrapped.GetP("Room"));
            Assert.Equal("李四 9901 3", wrapped.Exec2("Describe", "李四", 3));
            Assert.Equal(typeof(System.Text.StringBuilder), new Entrance { AssemblyName = "mscorlib.dll" }.Create("System.Text.StringBuilder").Type);

            Assert.IsType<Booking>(SysActivator.CreateInstance(typeof(Booking)));
            Assert.IsType<System.Text.StringBuilder>(SysActivator.CreateInstance("mscorlib", "System.Text.StringBuilder").Unwrap());
            Assert.IsType<Booking>(SysActivator.CreateInstanceFrom(typeof(Booking).Assembly.Location, typeof(Booking).FullName).Unwrap());
            // The object array goes to the constructor, so StringBuilder("ab") yields "ab".
            Assert.Equal("ab", Universal.CreateInstance<System.Text.StringBuilder>(typeof(string).Assembly, "System.Text.StringBuilder", new object[] { "ab" }).ToString());

            // Clone must copy deeply: the Charge in the array is a new object, but its Amount is
            // still 288.
            Booking copy = SysActivator.Clone(booking);
            Assert.NotSame(booking, copy);
            Assert.Equal(DayOfWeek.Friday, copy.Day);
            Assert.Equal("8302", copy.Room);
            Assert.NotSame(booking.Charges[0], copy.Charges[0]);
            Assert.Equal(288m, copy.Charges[0].Amount);
            var clone = (Booking)booking.Clone();
            Assert.Equal("8302/Friday", clone.Summary);
        }

        public class Stay<T>
        {
            public Stay(T guest)
            {
                Guest = guest;
            }

            public T Guest { get; set; }
            public string Room { get; set; }
        }

        public class Tag<T>
        {
            public T Value { get; set; }
        }

        /// <summary>
        /// RoomNotes has an indexer next to a plain property; Clone must get past the indexer and
        /// still copy Floor.
        /// </summary>
        public class RoomNotes
        {
            private readonly System.Collections.Generic.Dictionary<string, string> notes = new System.Collections.Generic.Dictionary<string, string>();
            public string this[string room] { get { return notes[room]; } set { notes[room] = value; } }
            public string Floor { get; set; }
        }

        [Fact]
        public void CloneCopiesSetsGenericTypesIndexedTypesAndArraysOfAnyRank()
        {
            var rooms = new System.Collections.Generic.HashSet<string> { "8301", "8302" };
            var roomsCopy = SysActivator.Clone(rooms);
            Assert.NotSame(rooms, roomsCopy);
            Assert.True(rooms.SetEquals(roomsCopy));

            var tag = SysActivator.Clone(new Tag<Charge> { Value = new Charge { Amount = 66m } });
            Assert.Equal(66m, tag.Value.Amount);
            // Stay has no parameterless constructor, so Clone is given a constructor argument; the
            // copied Guest must still come from the source, not from that argument.
            var stay = SysActivator.Clone(new Stay<string>("张三") { Room = "8301" }, "李四");
            Assert.Equal("张三", stay.Guest);
            Assert.Equal("8301", stay.Room);

            // An ArrayList with mixed element types: both the string and the boxed int must
            // survive the copy.
            var list = SysActivator.Clone(new System.Collections.ArrayList { "8301", 2 });
            Assert.Equal(new object[] { "8301", 2 }, list.ToArray());
            var notes = new RoomNotes { Floor = "8F" };
            notes["8301"] = "加床";
            Assert.Equal("8F", SysActivator.Clone(notes).Floor);

            // A 2×3 rectangular array; the copy must keep its rank and bounds rather than flatten
            // it.
            var grid = new[,] { { "8301", "8302", "8303" }, { "9301", "9302", "9303" } };
            var gridCopy = SysActivator.Clone(grid);
            Assert.NotSame(grid, gridCopy);
            Assert.Equal(grid, gridCopy);
        }

        [Fact]
        public void MissingMembersAreReported()
        {
            var booking = new Booking();
            // Describe takes two arguments and gets one, so no method matches; the error message
            // must name the member.
            Assert.Contains("Describe", Assert.ThrowsAny<Exception>(() => Universal.InvokeMethod(booking, "Describe", "张三")).Message);
            Assert.Contains("Guest", Assert.ThrowsAny<Exception>(() => Universal.GetPropertyValue(booking, "Guest")).Message);
        }
    }
}
