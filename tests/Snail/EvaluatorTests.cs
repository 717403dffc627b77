using System;
using System.ComponentModel;
using System.Text;
using Snail;
using Snail.EvalGuy;
using Xunit;

namespace Program.Tests.Snail
{
    public class EvaluatorTests
    {
        [Fact]
        public void ExecuteEvalCreateAndEvalMethod()
        {
            // Execute returns the result as text, while Eval returns the value itself.
            Assert.Equal("7", Evaluator.Execute("1+2*3"));
            Assert.Equal("房间8301", Evaluator.Execute("'房间' + (8300 + 1)"));

            Assert.Equal(7, Evaluator.Eval(new StringBuilder("1+2*3")));
            Assert.Equal(12.5m, Evaluator.Eval<decimal>(new StringBuilder("25m / 2")));
            // The parameter names must match the names used in the expression.
            var add = new ExpressionCode(new StringBuilder("a + b"), "Add", new ParametersInfo(typeof(int), "a"), new ParametersInfo(typeof(int), "b"));
            Assert.Equal(9, Evaluator.Eval(add, 4, 5));

            // Quotes in values and defaults must survive the generated code. DefaultValue turns
            // into a DefaultValueAttribute.
            object room = Evaluator.Create("Hotel.Room",
                new PropertyField(typeof(string), "No") { Value = "8301", Category = "房间" },
                new PropertyField(typeof(int), "Floor") { Value = 8, DefaultValue = 1 },
                new PropertyField(typeof(string), "Name") { Value = "\"东\"楼", DefaultValue = "\"西\"楼" });
            Assert.Equal("Hotel.Room", room.GetType().FullName);
            Assert.Equal("8301", room.GetType().GetProperty("No").GetValue(room, null));
            Assert.Equal(8, room.GetType().GetProperty("Floor").GetValue(room, null));
            Assert.Equal("\"东\"楼", room.GetType().GetProperty("Name").GetValue(room, null));
            Assert.Equal("\"西\"楼", ((DefaultValueAttribute)room.GetType().GetProperty("Name").GetCustomAttributes(typeof(DefaultValueAttribute), false)[0]).Value);

            Assert.Equal(20, Evaluator.EvalMethod<int>("public class Calc { public int Twice(int x) { return x * 2; } }", "Calc", "Twice", 10));
        }

        [Fact]
        public void BadCodeIsReported()
        {
            // Compile errors come as a plain Exception with this prefix.
            var e = Assert.Throws<Exception>(() => Evaluator.Eval(new StringBuilder("1 +")));
            Assert.StartsWith("编译错误", e.Message);
            // An evaluator that has compiled nothing refuses to execute.
            Assert.StartsWith("未编译", Assert.Throws<Exception>(() => new Evaluator().Execute("x")).Message);
        }
    }
}
