using CoreBase.Data.EF;
using CoreBase.Validation;
using System.Collections.Generic;
using System.Data.Entity;
using Xunit;

namespace GalvaVio.Tests
{
    public class ValidationTests
    {
        public class Item
        {
            public string Name { get; set; }
            public string PIN { get; set; }
            public decimal? Multiplier { get; set; }
        }

        private class ItemModel : EntityModel<Item>
        {
            public override DbContext CreateDataContext() => null;

            public override void AddRulesForInsert()
            {
                RulesForInsert(x => x.Name).NotNullOrWhitespace().MaxLength(5);
                RulesForInsert(x => x.PIN, "PIN").MinLength(4).Satisfy<Item, string>(x => x != "0000", "The PIN is not valid");
                RulesForInsert(x => x.Multiplier, "Multiplier").GreaterThan(default(decimal));
            }
        }

        [Fact]
        public void InsertRulesPassAValidEntity()
        {
            new ItemModel().ValidateInsert(new Item { Name = "Box", PIN = "1234", Multiplier = 2 });
        }

        [Theory]
        [InlineData(" ", "1234", 1, "Value is required")]
        [InlineData("TooLong", "1234", 1, "Value must be at most 5 characters")]
        [InlineData("Box", "12", 1, "PIN must be at least 4 characters")]
        [InlineData("Box", "0000", 1, "The PIN is not valid")]
        [InlineData("Box", "1234", 0, "Multiplier must be greater than 0")]
        [InlineData("Box", "1234", null, "Multiplier must be greater than 0")]
        public void InsertThrowsForABrokenRuleBeforeTouchingTheDatabase(string name, string pin, int? multiplier, string message)
        {
            var ex = Assert.Throws<ValidationException>(() => new ItemModel().Insert(new Item { Name = name, PIN = pin, Multiplier = multiplier }));
            Assert.Equal(message, ex.Message);
        }

        [Fact]
        public void InsertListThrowsForABrokenRuleBeforeTouchingTheDatabase()
        {
            var items = new List<Item> { new Item { Name = "Box", PIN = "1234", Multiplier = 1 }, new Item { Name = " ", PIN = "1234", Multiplier = 1 } };
            Assert.Equal("Value is required", Assert.Throws<ValidationException>(() => new ItemModel().InsertList(items)).Message);
        }
    }
}
