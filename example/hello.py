greeting = 'hello'
answer = 42
