/*
 * Works out customer-specific prices for stock items and lists the prices an account can see.
 * GetBestPriceByID turns a customer ID and stock ID into an account reference and stock code, then
 * hands off to GetBestPrice. GetBestPrice picks a base unit price, applies the account discount
 * and any quantity-break discount, then builds line totals and VAT using one of two rounding
 * schemes chosen by a company setting. GetPriceListByAccountRef runs a raw SQL union that returns
 * one priced row per published stock item. The pricing queries share the _dataContext field, while
 * GetListAll and GetById go through the base repository.
 */
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using CoreBase.Data.EF.Repository;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using DiscountMethod = Galvavio.Common.Constants.DiscountMethod;
using PriceListType = Galvavio.Common.Constants.PriceListType;

namespace Galvavio.Data.Core.BLL
{
    public class PriceBLL : GalvavioEntityModel<PriceItem>
    {
        /// <summary>
        /// Context used by every pricing and price-list query in this class. The base class is
        /// given a separately constructed GalvavioDataContext, so base.GetAll and these queries
        /// work on different context objects.
        /// </summary>
        GalvavioDataContext _dataContext;

        /// <summary>
        /// The base constructor receives its own new context, and _dataContext is filled from the
        /// factory method. Both are set before any method can run.
        /// </summary>
        public PriceBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        /// <summary>
        /// Returns only rows whose Deleted flag is false. GetById does not apply this filter.
        /// </summary>
        public async Task<List<PriceItem>> GetListAll()
        {
            return await base.GetAll(x => x.Deleted == false).ToListAsync();
        }


        /// <summary>
        /// Returns null when quantity is zero or when the stock ID or customer ID matches no row.
        /// Otherwise it passes the customer's AccountRef and the item's StockCode to GetBestPrice,
        /// which looks both records up again by those codes.
        /// </summary>
        public async Task<PriceItemDTO> GetBestPriceByID(long customerID, long stockID, decimal quantity, decimal additionalDiscount)
        {
            if (quantity == 0)
            {
                return null;
            }

            var stockItem = await _dataContext.Stock.Where(x => x.ID == stockID).FirstOrDefaultAsync();

            if (stockItem == null)
            {
                return null;
            }

            var customer = await _dataContext.Customer.Where(x => x.ID == customerID).FirstOrDefaultAsync();

            if (customer == null)
            {
                return null;
            }

            return await GetBestPrice(customer.AccountRef, stockItem.StockCode, quantity, additionalDiscount);
        }


        /// <summary>
        /// Returns null for a zero quantity (negative quantities are not rejected), an unknown
        /// stock code or account, a customer default tax code with no TaxCode row, or an empty
        /// Company table. Otherwise it returns unit prices, discounts and 2-decimal totals for the
        /// whole quantity.
        /// </summary>
        public async Task<PriceItemDTO> GetBestPrice(string accountRef, string stockCode, decimal quantity, decimal additionalDiscount)
        {
            if (quantity == 0)
            {
                return null;
            }

            var stockItem = await _dataContext.Stock.Where(x => x.StockCode == stockCode).FirstOrDefaultAsync();

            if (stockItem == null)
            {
                return null;
            }

            double unitDiscountPercentage = 0;
            double unitQuantityBasedDiscountPercenage = 0;
            double unitDiscountValue = 0;
            double unitDiscountedPrice = 0;
            double unitSellingPrice = 0;
            bool priceOnLine = false;
            DiscountMethod discountMethod = DiscountMethod.None;

            // The stock item's SalesPrice is the fallback unit price when no special or price-list
            // price is found, and Standard is the default method. A null SalesPrice throws here.
            unitDiscountedPrice = stockItem.SalesPrice.Value;
            unitSellingPrice = stockItem.SalesPrice.Value;
            discountMethod = DiscountMethod.Standard;

            var customer = await _dataContext.Customer.Where(x => x.AccountRef == accountRef).FirstOrDefaultAsync();

            if (customer == null)
            {
                return null;
            }

            var taxCode = await _dataContext.TaxCode.Where(x => x.TaxCode1 == customer.DefaultTaxCode).FirstOrDefaultAsync();

            if (taxCode == null) {
                return null;
            }

            var companyDetails = await _dataContext.Company.FirstOrDefaultAsync();

            if (companyDetails == null) {
                return null;
            }

            double totalDiscountValue = 0;
            double totalNetValue = 0;
            double totalGrossValue = 0;

            // Looks for a special price first. It must sit under a price list code equal to the
            // customer's own AccountRef, with PriceType equal to the first letter of the Special
            // enum name. It is matched by stock code, while the price-list lookup below matches by
            // stock ID.
            var priceItem = await _dataContext.PriceItem.Where(x => x.PriceListCode == customer.AccountRef && x.PriceType == PriceListType.Special.ToString().Substring(0, 1) && x.StockCode == stockItem.StockCode).FirstOrDefaultAsync();

            if (priceItem != null) {
                unitSellingPrice = (double)priceItem.Price.Value;
                priceOnLine = true;
            }
            else
            {
                // With no special price, the customer's PricingRef price list is tried, matching
                // PriceType on the first letter of the Price enum name. If the list or the item is
                // missing, the SalesPrice fallback stays.
                var priceList = await _dataContext.PriceList.Where(x => x.PriceListCode == customer.PricingRef).FirstOrDefaultAsync();
                if (priceList != null)
                {
                    PriceItem pricelistItem = await _dataContext.PriceItem.Where(x => x.StockID == stockItem.ID && x.PriceListCode == priceList.PriceListCode && x.PriceType == PriceListType.Price.ToString().Substring(0, 1)).FirstOrDefaultAsync();

                    if (pricelistItem != null)
                    {
                        unitSellingPrice = (double) pricelistItem.Price.Value;
                    }
                }
            }
            // Starts the discounted price equal to the chosen selling price, so it is returned
            // unchanged when no discount applies below.
            unitDiscountedPrice = unitSellingPrice;

            // A null DiscountRate counts as 0. The rate is a percentage, such as 10 for 10%.
            if ((customer.DiscountRate ?? 0) != 0)
            {
                unitDiscountPercentage = customer.DiscountRate.Value;
                discountMethod = DiscountMethod.Account;
                // The account discount is a percentage of the selling price. For example, a price
                // of 20 with a rate of 10 gives a unit discount of 2 and a discounted price of 18.
                unitDiscountValue = unitDiscountValue + (unitSellingPrice * (unitDiscountPercentage / 100));
                unitDiscountedPrice = unitSellingPrice - unitDiscountValue;
            }

            // IF THE PRICES ON LINE SETTING IS ON AND THERE IS A PRICE ON LINE FOR THE STOCK CODE - OVERRIDE ALL OTHER CALCULATED PRICING
            // IF THERE IS A VALID PRICE LIST USED FOR THIS ACCOUNT - OVERRIDE ALL OTHER CALCULATED PRICING
            if (!((!companyDetails.SpecialPrices && priceOnLine) || !companyDetails.AllCustomers && !string.IsNullOrEmpty(customer.PricingRef)))
            {
                // This block is skipped when the company has SpecialPrices off and a special price
                // was found, or when AllCustomers is off and the customer has a PricingRef. The
                // account discount above has already been applied in every case.
                if (customer.DiscountType != 0 && customer.DiscountType != null)
                {
                    // DiscountType values 2 to 6 map to StockDiscount levels 1 to 5; any other
                    // value leaves no quantity discount. The break rate is added on top of the
                    // account discount, and both are taken from the undiscounted selling price.
                    // For example, price 20, account rate 10 and break rate 5 give a unit discount
                    // of 2 + 1 = 3 and a discounted price of 17.
                    switch (customer.DiscountType)
                    {
                        case 2:
                            // Picks the break with the highest DiscountQuantity not above the
                            // requested quantity. With breaks at 10 and 50 and a quantity of 30,
                            // the 10 row is used; below 10 no row matches and nothing changes.
                            var priceDiscount1 = await _dataContext.StockDiscount.Where(x => x.DiscountLevel == 1 && x.StockCode == stockCode && quantity >= x.DiscountQuantity).OrderByDescending(x => x.DiscountQuantity).FirstOrDefaultAsync();

                            if (priceDiscount1 != null)
                            {
                                unitQuantityBasedDiscountPercenage = (double)priceDiscount1.DiscountRate;
                                discountMethod = DiscountMethod.Account;
                                unitDiscountValue = unitDiscountValue + (unitSellingPrice * (unitQuantityBasedDiscountPercenage / 100));
                                unitDiscountedPrice = unitSellingPrice - unitDiscountValue;
                            }
                            break;
                        case 3:
                            var priceDiscount2 = await _dataContext.StockDiscount.Where(x => x.DiscountLevel == 2 && x.StockCode == stockCode && quantity >= x.DiscountQuantity).OrderByDescending(x => x.DiscountQuantity).FirstOrDefaultAsync();

                            if (priceDiscount2 != null)
                            {
                                unitQuantityBasedDiscountPercenage = (double)priceDiscount2.DiscountRate;
                                discountMethod = DiscountMethod.Account;
                                unitDiscountValue = unitDiscountValue + (unitSellingPrice * (unitQuantityBasedDiscountPercenage / 100));
                                unitDiscountedPrice = unitSellingPrice - unitDiscountValue;
                            }
                            break;
                        case 4:
                            var priceDiscount3 = await _dataContext.StockDiscount.Where(x => x.DiscountLevel == 3 && x.StockCode == stockCode && quantity >= x.DiscountQuantity).OrderByDescending(x => x.DiscountQuantity).FirstOrDefaultAsync();

                            if (priceDiscount3 != null)
                            {
                                unitQuantityBasedDiscountPercenage = (double)priceDiscount3.DiscountRate;
                                discountMethod = DiscountMethod.Account;
                                unitDiscountValue = unitDiscountValue + (unitSellingPrice * (unitQuantityBasedDiscountPercenage / 100));
                                unitDiscountedPrice = unitSellingPrice - unitDiscountValue;
                            }
                            break;
                        case 5:
                            var priceDiscount4 = await _dataContext.StockDiscount.Where(x => x.DiscountLevel == 4 && x.StockCode == stockCode && quantity >= x.DiscountQuantity).OrderByDescending(x => x.DiscountQuantity).FirstOrDefaultAsync();

                            if (priceDiscount4 != null)
                            {
                                unitQuantityBasedDiscountPercenage = (double)priceDiscount4.DiscountRate;
                                discountMethod = DiscountMethod.Account;
                                unitDiscountValue = unitDiscountValue + (unitSellingPrice * (unitQuantityBasedDiscountPercenage / 100));
                                unitDiscountedPrice = unitSellingPrice - unitDiscountValue;
                            }
                            break;
                        case 6:
                            var priceDiscount5 = await _dataContext.StockDiscount.Where(x => x.DiscountLevel == 5 && x.StockCode == stockCode && quantity >= x.DiscountQuantity).OrderByDescending(x => x.DiscountQuantity).FirstOrDefaultAsync();

                            if (priceDiscount5 != null)
                            {
                                unitQuantityBasedDiscountPercenage = (double)priceDiscount5.DiscountRate;
                                discountMethod = DiscountMethod.Account;
                                unitDiscountValue = unitDiscountValue + (unitSellingPrice * (unitQuantityBasedDiscountPercenage / 100));
                                unitDiscountedPrice = unitSellingPrice - unitDiscountValue;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

            double vatAmount = 0;
            double totalAmount = 0;
            // The VAT rate starts as the customer's default tax rate; a null TaxRate throws here.
            // It is replaced by the stock item's tax rate when that tax code is found.
            double taxRateP = taxCode.TaxRate.Value;

            totalDiscountValue = 0;
            totalNetValue = 0;
            totalGrossValue = 0;

            // Unit-price method: totals come from the unrounded unit values. Net is rounded to 2
            // places, and the total discount is derived as amount minus net. For example, price
            // 3.333, unit discount 0.3333 and quantity 3 give an amount of 9.999, a net of
            // round(8.9991) = 9.00 and a total discount of round(0.999) = 1.00.
            if (companyDetails.DiscountByUnitPrice) //discount by unit 
            {
                totalAmount = unitSellingPrice * (double)quantity;
                totalDiscountValue = unitDiscountValue * (double)quantity;
                totalNetValue = Math.Round(totalAmount - totalDiscountValue, 2, MidpointRounding.AwayFromZero);
                totalDiscountValue = Math.Round(totalAmount - totalNetValue, 2, MidpointRounding.AwayFromZero);
                // Unit values are rounded to 4 places only after the totals above have used the
                // unrounded figures.
                unitDiscountedPrice = Math.Round(unitDiscountedPrice, 4, MidpointRounding.AwayFromZero);
                unitDiscountValue = Math.Round(unitDiscountValue, 4, MidpointRounding.AwayFromZero);

                // VAT is charged only when the customer's default rate is non-zero, and then at
                // the stock item's rate. For example, net 9.00 at rate 20 gives VAT 1.80 and gross
                // 10.80. If the stock tax code is missing, VAT stays 0 but the reported rate
                // remains the customer's rate.
                if (taxCode.TaxRate != 0)
                {
                    var stockTaxCode = await _dataContext.TaxCode.Where(x => x.TaxCode1 == stockItem.TaxCode).FirstOrDefaultAsync();

                    if (stockTaxCode != null)
                    {
                        if (stockTaxCode.TaxRate != 0)
                        {
                            vatAmount = Math.Round(totalNetValue * (stockTaxCode.TaxRate.Value / 100), 2, MidpointRounding.AwayFromZero);
                        }

                        taxRateP = stockTaxCode.TaxRate.Value;
                    }
                }

                totalGrossValue = Math.Round((totalNetValue + vatAmount), 2, MidpointRounding.AwayFromZero);

                // FreeStock is in-stock minus allocated quantity, and a null in either throws.
                // DiscountMethod is sent as the enum name.
                return new PriceItemDTO()
                {
                    UnitDiscountedPrice = unitDiscountedPrice,
                    Quantity = ((double)quantity),
                    Description = stockItem.Description,
                    FreeStock = (stockItem.QtyInStock.Value - stockItem.QtyAllocated.Value),
                    DiscountMethod = discountMethod.ToString(),
                    UnitDiscountPercent = unitDiscountPercentage,
                    UnitQtyBasedDiscountPercent = unitQuantityBasedDiscountPercenage,
                    UnitDiscountValue = unitDiscountValue,
                    TotalDiscountValue = totalDiscountValue,
                    TotalNetValue = totalNetValue,
                    TotalVatValue = vatAmount,
                    TotalGrossValue = totalGrossValue,
                    VatRate = taxRateP,
                    StockCode = stockCode,
                    StockID = stockItem.ID,
                    UnitSellingPrice = unitSellingPrice
                };
            }
            else // standard discounting method
            {
                // Standard method: the unit discount is rounded to 4 places first and then
                // multiplied by quantity, so rounding error scales with quantity. For example, a
                // unit discount of 0.3333 times 3 gives 0.9999, which rounds to 1.00.
                unitDiscountedPrice = Math.Round(unitDiscountedPrice, 4, MidpointRounding.AwayFromZero);
                unitDiscountValue = Math.Round(unitDiscountValue, 4, MidpointRounding.AwayFromZero);
                totalDiscountValue = Math.Round(unitDiscountValue * (double)quantity, 2, MidpointRounding.AwayFromZero);
                // Net is the line amount rounded to 2 places minus the total discount. The outer
                // Math.Round has no mode argument, so it uses the default to-even midpoint
                // rounding, unlike the other roundings here.
                totalNetValue = Math.Round((Math.Round(unitSellingPrice * (double)quantity, 2, MidpointRounding.AwayFromZero) - totalDiscountValue), 2);

                // Same VAT rule as the unit-price branch: VAT only when the customer's rate is
                // non-zero, charged at the stock item's rate when its tax code is found.
                if (taxCode.TaxRate != 0)
                {
                    var stockTaxCode = await _dataContext.TaxCode.Where(x => x.TaxCode1 == stockItem.TaxCode).FirstOrDefaultAsync();

                    if (stockTaxCode != null)
                    {
                        if (stockTaxCode.TaxRate != 0)
                        {
                            vatAmount = Math.Round(totalNetValue * (stockTaxCode.TaxRate.Value / 100), 2, MidpointRounding.AwayFromZero);
                        }

                        taxRateP = stockTaxCode.TaxRate.Value;
                    }
                }

                totalGrossValue = Math.Round((totalNetValue + vatAmount), 2, MidpointRounding.AwayFromZero);

                return new PriceItemDTO()
                {
                    UnitDiscountedPrice = unitDiscountedPrice,
                    Quantity = ((double)quantity),
                    Description = stockItem.Description,
                    FreeStock = (stockItem.QtyInStock.Value - stockItem.QtyAllocated.Value),
                    DiscountMethod = discountMethod.ToString(),
                    UnitDiscountPercent = unitDiscountPercentage,
                    UnitQtyBasedDiscountPercent = unitQuantityBasedDiscountPercenage,
                    UnitDiscountValue = unitDiscountValue,
                    TotalDiscountValue = totalDiscountValue,
                    TotalNetValue = totalNetValue,
                    TotalVatValue = vatAmount,
                    TotalGrossValue = totalGrossValue,
                    VatRate = taxRateP,
                    StockCode = stockCode,
                    StockID = stockItem.ID,
                    UnitSellingPrice = unitSellingPrice
                };
            }

        }
        /// <summary>
        /// The first half of the union takes every PriceItem row in the customer's PricingRef list,
        /// labelled Special with the item's own price; it does not filter on PriceType. The second
        /// half cross-joins the customer with every stock row and keeps those with no matching item
        /// in that list, priced at SalesPrice and labelled Standard. Both halves require WebPublish
        /// to be non-null, and no discounts are applied.
        /// </summary>
        public async Task<List<PriceDTO>> GetPriceListByAccountRef(string accountRef, bool webActive)
        {
            StringBuilder query = new StringBuilder();

            //JOIN Up The Price List Items And Price List Codes To Display All The Item Prices For A User
            //INCLUDES: Discounted Pricing
            query.AppendLine($"Select CU.ID AS CustomerID, ST.ID " +
                      $"as StockID, ST.StockCategory, PTM.StockCode, ST.Description, " +
                      $"ST.QtyFree AS FreeStockQuantity, ST.WebCategory1, ST.WebCategory2, ST.WebCategory3, ST.WebDescription, " +
                      $"'Special' as PriceType, ST.DeptName,ST.StockCategoryName, ST.QtyOnOrder, Price, ST.CountryOfOrigin, ST.WebPublish " +
                      $"from PriceItem PTM " +
                      $"INNER JOIN BSMStockVw ST on ST.ID = PTM.StockID " +
                      $"INNER JOIN Customer CU on CU.PricingRef = PTM.PriceListCode AND  CU.AccountRef = @accountRef " +
                      $"AND WebPublish IS NOT NULL " +
                      //JOIN Up All The Prices Which DO NOT Have A PRICE LIST
                      //Join the SalesPrices on there
                      "UNION ALL " +
                      $" Select CU.ID AS CustomerID, ST.ID as StockID, ST.StockCategory, ST.StockCode, ST.Description, ST.QtyFree AS FreeStockQuantity, " +
                      "ST.WebCategory1, ST.WebCategory2, ST.WebCategory3, ST.WebDescription, " +
                      "'Standard' as PriceType,ST.DeptName, ST.StockCategoryName, ST.QtyOnOrder, " +
                      "ST.SalesPrice AS Price, ST.CountryOfOrigin, ST.WebPublish " +
                      $"FROM Customer CU " +
                      $"CROSS JOIN BSMStockVw ST " +
                      $"LEFT JOIN PriceItem PTM ON CU.PricingRef = PTM.PriceListCode AND ST.ID = PTM.StockID " +
                      $"WHERE PTM.StockCode IS NULL AND CU.AccountRef = @accountRef " +
                      $"AND WebPublish IS NOT NULL ");

            string sql = query.ToString();

            // SqlQuery maps result columns to PriceDTO properties by name, so the aliases in the
            // SQL must match those property names. The account reference is passed as a parameter,
            // and a null becomes an empty string, which matches no customer with a non-empty
            // AccountRef.
            var result = await _dataContext.Database.SqlQuery<PriceDTO>(sql, new SqlParameter("@accountRef", accountRef ?? string.Empty)).ToListAsync();

            // The webActive filter runs in memory after every row has been loaded, dropping rows
            // whose WebPublish is zero.
            if (webActive)
            {
                return result.Where(x => x.WebPublish != 0).ToList();
            }

            return result;
        }

        /// <summary>
        /// Goes through the base repository's context, returns null when no row has the ID, and
        /// does not exclude deleted rows.
        /// </summary>
        public async Task<PriceItem> GetById(long id)
        {
            return await base.GetAll(x => x.ID == id).FirstOrDefaultAsync();
        }
    }
}
