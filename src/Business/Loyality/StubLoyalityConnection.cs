/*
 * Implements ILoyalityConnection over an in-memory list of stored value cards, seeded with three
 * balances when constructed. Redeem looks a card up by number and deducts the amount when the
 * balance covers it. It reports the outcome on the same card object it returns. Add appends
 * further cards to the same list.
 */
using TalbeDor.DataAccess.Loyality;
using System.Collections.Generic;
using System.Linq;

namespace TalbeDor.Business.Loyality
{
    public class StubLoyalityConnection : ILoyalityConnection
    {
        /// <summary>
        /// Shared by Redeem and Add. Card numbers are not kept unique, so when a number appears
        /// twice Redeem only finds the first entry.
        /// </summary>
        List<StoredValueCard> cards;

        public StubLoyalityConnection()
        {
            cards = new List<StoredValueCard>();
            AddDefaultCards();
        }

        /// <summary>
        /// Changes and returns the stored card itself, so the result and the list entry are one
        /// object. Example: card ending 0001 starts at 100. Redeeming 30 leaves 70 with Status
        /// true, and redeeming 120 leaves 100 with Status false. An amount equal to the balance
        /// succeeds. Currency and checkNumber are not read.
        /// </summary>
        public StoredValueCard Redeem(string cardNumber, double amount, string currency, int checkNumber)
        {
            var card = cards.FirstOrDefault(x => x.CardNumber == cardNumber);
            if (card != null)
            {
                if (amount <= card.CurrentBalance)
                {
                    card.Amount = amount;
                    card.CurrentBalance = card.CurrentBalance - amount;
                    card.Status = true;
                    card.StatusMessage = "Transaction is completed";
                    card.AuthCode = "123456";
                }
                else
                {
                    card.Status = false;
                    card.StatusMessage = "Current balance is below requested amount";
                }
            }
            else
            {
                // The card built for an unknown number is not added to the list, so a later Redeem
                // of that number fails the same way until Add stores it.
                card = new StoredValueCard { CardNumber = cardNumber, Status = false, StatusMessage = "Card is not a stored value card" };
            }
            return card;
        }

        public void Add(StoredValueCard card)
        {
            cards.Add(card);
        }

        public void AddDefaultCards()
        {
            cards.Add(new StoredValueCard { CardNumber = "9208103800000001", CurrentBalance = 100 });
            cards.Add(new StoredValueCard { CardNumber = "9208103800000002", CurrentBalance = 110 });
            cards.Add(new StoredValueCard { CardNumber = "9208103800000003", CurrentBalance = 90 });
        }
    }
}
